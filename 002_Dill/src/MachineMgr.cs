using System.Collections.Generic;
using UnityEngine;



public class MachineMgr : Singleton<MachineMgr>
{
	/// <summary>
	/// Static, so one current world is shared by every MachineMgr reference; it starts at world 1,
	/// not 0.
	/// </summary>
	public static int curWorldID = 1;
	private Dictionary<int,MachineInfo> infoDic;
	public bool forkliftSpeedUp = false;

	/// <summary>
	/// One MachineInfo per world of RefWorld; a second Init starts again from the saved state.
	/// </summary>
	public void Init()
	{
		Clear();
		foreach (RefWorld world in RefWorld.cacheMap.Values)
		{
			MachineInfo info = new MachineInfo();
			info.worldID = world.Index;
			info.RefreshData();
			infoDic[info.worldID] = info;
		}
		InitMsg();
	}

	public void Clear()
	{
		ClearMsg();
		infoDic = new Dictionary<int, MachineInfo>();
		forkliftSpeedUp = false;
	}

	private void InitMsg()
	{
		Send.RegisterMsg(SendType.MachineUpgrade, MachineUpgrade);
		Send.RegisterMsg(SendType.ADUpUse, ADUpUse);
		Send.RegisterMsg(SendType.WorldChange, WorldChange);
		Send.RegisterMsg(SendType.MgrCardAssignChange, MgrCardAssignChange);
		Send.RegisterMsg(SendType.ResearchUnlock, ResearchUnlock);
	}

	private void ClearMsg()
	{
		Send.UnregisterMsg(SendType.MachineUpgrade, MachineUpgrade);
		Send.UnregisterMsg(SendType.ADUpUse, ADUpUse);
		Send.UnregisterMsg(SendType.WorldChange, WorldChange);
		Send.UnregisterMsg(SendType.MgrCardAssignChange, MgrCardAssignChange);
		Send.UnregisterMsg(SendType.ResearchUnlock, ResearchUnlock);
	}

	private void MachineUpgrade(object[] objs)
	{
		RefreshData();
	}

	/// <summary>
	/// objs[0] is the ADUpInfo whose state changed; the forklift one sets forkliftSpeedUp while in
	/// use.
	/// </summary>
	private void ADUpUse(object[] objs)
	{
		ADUpInfo info = objs.Length > 0 ? objs[0] as ADUpInfo : null;
		if (info == null || info.type != ADUpType.ForkliftUp)
			return;
		forkliftSpeedUp = info.state == ADUpState.InUse;
		RefreshData();
	}

	/// <summary>
	/// objs[0] is the new world ID.
	/// </summary>
	private void WorldChange(object[] objs)
	{
		curWorldID = (int)objs[0];
	}

	private void MgrCardAssignChange(object[] objs)
	{
		GetInfo(curWorldID).RefreshMgrSkillEffect();
		RefreshData();
	}

	private void ResearchUnlock(object[] objs)
	{
		GetInfo(curWorldID).RefreshResearch();
		RefreshData();
	}

	/// <summary>
	/// _index is a world ID; null for a world that has no machine.
	/// </summary>
	public MachineInfo GetInfo(int _index)
	{
		MachineInfo info;
		return infoDic.TryGetValue(_index, out info) ? info : null;
	}

	public void Update()
	{
		MachineInfo info = GetInfo(curWorldID);
		if (info != null)
			info.Update();
	}

	private void RefreshData()
	{
		foreach (MachineInfo info in infoDic.Values)
			info.RefreshData();
	}

	/// <summary>
	/// Same sendMsg default as MachineInfo.AddSand: true unless passed false.
	/// </summary>
	public void AddSand(int count,bool sendMsg=true)
	{
		GetInfo(curWorldID).AddSand(count, sendMsg);
	}

	public List<MachineInfo> GetInfoList()
	{
		return new List<MachineInfo>(infoDic.Values);
	}

	public MachineData GetData(MachineDataType type)
	{
		return GetInfo(curWorldID).GetData(type);
	}

	public StationInfo GetStation(int id)
	{
		return GetInfo(curWorldID).GetStation(id);
	}

	/// <summary>
	/// The current world's research multiplier of the skill (1 until one unlocks).
	/// </summary>
	public float GetResearchProfit(ResearchSkillType skill)
	{
		return ResearchMgr.Instance.GetProfit(curWorldID, ResearchArea.Factory, skill);
	}

	public double GetSecondIncome()
	{
		return GetSecondIncome(curWorldID);
	}

	/// <summary>
	/// Overload for a world chosen by the caller instead of the parameterless form.
	/// </summary>
	public double GetSecondIncome(int worldID)
	{
		MachineInfo info = GetInfo(worldID);
		return info != null ? info.GetSecondIncome() : 0;
	}

	public bool CanUpgrade()
	{
		return GetCanUpgradeData() != null;
	}

	public void SaveData()
	{
		foreach (MachineInfo info in infoDic.Values)
			info.SaveData();
	}

	public MachineData GetCanUpgradeData()
	{
		return GetInfo(curWorldID).GetCanUpgradeData();
	}
}
