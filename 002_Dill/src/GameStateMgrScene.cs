using UnityEngine;

public partial class GameStateMgr
{
	/// <summary>
	/// Runs the scene work of the state just entered.
	/// </summary>
	private void SwitchSceneState(GameState state)
	{
		Debug.Log("GameState: " + preState + " -> " + state);
	}
}
