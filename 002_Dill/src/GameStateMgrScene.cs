using UnityEngine;

public partial class GameStateMgr
{
	/// <summary>
	/// Runs the scene work of the state just entered.
	/// </summary>
	private void SwitchSceneState(GameState state)
	{
		Debug.Log("GameState: " + preState + " -> " + state);
		if (state == GameState.Main)
		{
			// The Main scene's world starts: controllers, models, then the battle.
			CameraCtrl.Instance.Init();
			WorldCtrl.Instance.Init();
			TruckCtrl.Instance.Init();
			WorldCtrl.Instance.SpawnModel();
			TruckCtrl.Instance.SpawnModel();
			OperationCenter.Instance.waterShipCtrl.Init();
			MachineCtrl.Instance.Init();
			MachineCtrl.Instance.SpawnModel();
			BuildingCtrl.Instance.Init();
			OperationCenter.Instance.trainCtrl.Init();
			WorldCtrl.Instance.StartBattle();
			TruckCtrl.Instance.StartBattle();
			MachineCtrl.Instance.StartBattle();
			RandomRewardCtrl.Instance.Init();
			// The main screen opens over the running world.
			UIManager.Instance.Open(Path.BattleWindow, LayerEnum.WindowLayer);
		}
	}
}
