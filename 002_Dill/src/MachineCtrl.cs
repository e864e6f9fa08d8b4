using System.Linq;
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
		InitMsg();
	}

	/// <summary>
	/// Builds the machine of this world (its view lays out the models for the current levels).
	/// </summary>
	public void SpawnModel()
	{
		ctrlView.worldID = worldID;
		ctrlView.RefreshMachine(true);
	}

	public void Recycle()
	{
		if (ctrlView != null)
		{
			ctrlView.Recycle();
		}
		ctrlView = null;
	}

	/// <summary>
	/// The crane starts working: its steps (animation events) drive the entrances.
	/// </summary>
	public void StartBattle()
	{
		ctrlView.animCrane.speed = 1f;
		ctrlView.animCrane.Play("Crane_Work");
	}

	/// <summary>
	/// The scene is going: the messages stop; its objects go with it, so nothing is pooled.
	/// </summary>
	private void OnDestroy()
	{
		ClearMsg();
		ctrlView = null;
	}

	private void InitMsg()
	{
		Send.RegisterMsg(SendType.ProductItem, ProductItem);
		Send.RegisterMsg(SendType.MachineUpgrade, MachineUpgrade);
		Send.RegisterMsg(SendType.SandChange, SandChange);
		Send.RegisterMsg(SendType.GoldChange, GoldChange);
		Send.RegisterMsg(SendType.MachineUpgradeEffect, MachineUpgradeEffect);
		Send.RegisterMsg(SendType.ResearchUnlock, ResearchUnlock);
		Send.RegisterMsg(SendType.TotalSpeedUp, TotalSpeedUp);
		Send.RegisterMsg(SendType.ADUpUse, TotalSpeedUp);
		Send.RegisterMsg(SendType.AcceptOrder, AcceptOrder);
		Send.RegisterMsg(SendType.OrderCancel, OrderCancel);
		Send.RegisterMsg(SendType.OrderStateChange, OrderStateChange);
	}

	private void ClearMsg()
	{
		Send.UnregisterMsg(SendType.ProductItem, ProductItem);
		Send.UnregisterMsg(SendType.MachineUpgrade, MachineUpgrade);
		Send.UnregisterMsg(SendType.SandChange, SandChange);
		Send.UnregisterMsg(SendType.GoldChange, GoldChange);
		Send.UnregisterMsg(SendType.MachineUpgradeEffect, MachineUpgradeEffect);
		Send.UnregisterMsg(SendType.ResearchUnlock, ResearchUnlock);
		Send.UnregisterMsg(SendType.TotalSpeedUp, TotalSpeedUp);
		Send.UnregisterMsg(SendType.ADUpUse, TotalSpeedUp);
		Send.UnregisterMsg(SendType.AcceptOrder, AcceptOrder);
		Send.UnregisterMsg(SendType.OrderCancel, OrderCancel);
		Send.UnregisterMsg(SendType.OrderStateChange, OrderStateChange);
	}

	/// <summary>
	/// objs[0] is the world whose machine made a brick (MachineInfo.Update); it goes to the
	/// station holding the fewest.
	/// </summary>
	private void ProductItem(object[] objs)
	{
		if (ctrlView == null || (int)objs[0] != worldID || ctrlView.stationList.Count == 0)
			return;
		StationView station = ctrlView.stationList.OrderBy(_station => _station.curItemCount).First();
		ctrlView.ProductItem(station.stationID, 0);
	}

	/// <summary>
	/// Whether every station of this world holds its capacity: its machine waits to make more.
	/// </summary>
	public bool IsFull(int _worldID)
	{
		return ctrlView != null && _worldID == worldID && ctrlView.stationList.All(_station => _station.curItemCount >= ctrlView.curMachineInfo.GetStation(_station.stationID).capacity);
	}

	/// <summary>
	/// The machine is rebuilt for its new levels and its crane goes on working.
	/// </summary>
	private void MachineUpgrade(object[] objs)
	{
		if (ctrlView == null)
			return;
		ctrlView.RefreshMachine();
		StartBattle();
	}

	private void SandChange(object[] objs)
	{
		if (ctrlView != null)
			ctrlView.CheckSand();
	}

	/// <summary>
	/// Old value at objs[1], new at objs[2]: the machine's arrow is refreshed when gold crosses 1
	/// either way, as the trucks' layout is.
	/// </summary>
	private void GoldChange(object[] objs)
	{
		if (ctrlView == null)
			return;
		double old = (double)objs[1];
		double _new = (double)objs[2];
		if ((old < 1) != (_new < 1))
			ctrlView.RefreshArrow();
	}

	private void MachineUpgradeEffect(object[] objs)
	{
		if (ctrlView != null)
			ctrlView.PlayUpgradeEffect();
	}

	private void ResearchUnlock(object[] objs)
	{
		if (ctrlView != null)
			ctrlView.RefreshResearchView();
	}

	/// <summary>
	/// The total speed-up or a boost changed: the forklifts drive faster by the total speed-up's
	/// multiplier, and twice as fast while the forklift boost runs.
	/// </summary>
	private void TotalSpeedUp(object[] objs)
	{
		extarSpeedMul = 1f + ADUpMgr.Instance.totalSpeedUpMul;
		if (ctrlView == null)
			return;
		foreach (ForkliftView forklift in ctrlView.forkliftList)
			forklift.RefreshSpeed();
	}

	private void AcceptOrder(object[] objs)
	{
		if (ctrlView != null)
			ctrlView.AcceptOrder();
	}

	private void OrderCancel(object[] objs)
	{
		if (ctrlView != null)
			ctrlView.OrderCancel();
	}

	private void OrderStateChange(object[] objs)
	{
		TrainCtrlView trainCtrl = OperationCenter.Instance.trainCtrl;
		if (trainCtrl != null)
			trainCtrl.OrderStateChange();
	}

	public void UnloadTruck(TruckView _truck)
	{
		ctrlView.UnloadTruck(_truck);
	}

	public void AutoAreaAddSand(int count)
	{
		MachineMgr.Instance.GetInfo(worldID).AddSand(count);
		ctrlView.AutoAreaAddSand(count);
	}

	/// <summary>
	/// This can return null when no station is available, so callers must check.
	/// </summary>
	public StationView FindForkliftTarget()
	{
		return ctrlView.FindForkliftTarget();
	}

	/// <summary>
	/// These getters can return null when there are no forklifts.
	/// </summary>
	public ForkliftView GetFirstForklift()
	{
		return ctrlView.forkliftList.Count > 0 ? ctrlView.forkliftList[0] : null;
	}

	public ForkliftView GetLastForklift()
	{
		return ctrlView.forkliftList.Count > 0 ? ctrlView.forkliftList[ctrlView.forkliftList.Count - 1] : null;
	}

	public Transform GetMachine()
	{
		return ctrlView.transform;
	}
}
