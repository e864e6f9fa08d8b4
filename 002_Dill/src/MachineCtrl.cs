using DG.Tweening;
using UnityEngine;
using Object = UnityEngine.Object;

public class MachineCtrl : SingletonMonoBehavior<MachineCtrl>
{
	public MachineCtrlView ctrlView;

	/// <summary>
	/// The world id defaults to 1.
	/// </summary>
	public int worldID = 1;

	/// <summary>
	/// The default of 1 leaves any speed it multiplies unchanged.
	/// </summary>
	public float extarSpeedMul = 1f;

	public void Init()
	{
	}

	public void SpawnModel()
	{
	}

	public void Recycle()
	{
	}

	public void StartBattle()
	{
	}

	private void OnDestroy()
	{
	}

	private void InitMsg()
	{
	}

	private void ClearMsg()
	{
	}

	private void ProductItem(object[] objs)
	{
	}

	private void MachineUpgrade(object[] objs)
	{
	}

	private void SandChange(object[] objs)
	{
	}

	private void GoldChange(object[] objs)
	{
	}

	private void MachineUpgradeEffect(object[] objs)
	{
	}

	private void ResearchUnlock(object[] objs)
	{
	}

	private void TotalSpeedUp(object[] objs)
	{
	}

	private void AcceptOrder(object[] objs)
	{
	}

	private void OrderCancel(object[] objs)
	{
	}

	private void OrderStateChange(object[] objs)
	{
	}

	public void UnloadTruck(TruckView _truck)
	{
	}

	public void AutoAreaAddSand(int count)
	{
	}

	/// <summary>
	/// This can return null when no station is available, so callers must check.
	/// </summary>
	public StationView FindForkliftTarget()
	{
		return null;
	}

	/// <summary>
	/// These getters can return null when there are no forklifts.
	/// </summary>
	public ForkliftView GetFirstForklift()
	{
		return null;
	}

	public ForkliftView GetLastForklift()
	{
		return null;
	}

	public Transform GetMachine()
	{
		return null;
	}
}
