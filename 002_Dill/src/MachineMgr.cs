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

	public void Init()
	{
	}

	public void Clear()
	{
	}

	private void InitMsg()
	{
	}

	private void ClearMsg()
	{
	}

	private void MachineUpgrade(object[] objs)
	{
	}

	private void ADUpUse(object[] objs)
	{
	}

	private void WorldChange(object[] objs)
	{
	}

	private void MgrCardAssignChange(object[] objs)
	{
	}

	private void ResearchUnlock(object[] objs)
	{
	}

	public MachineInfo GetInfo(int _index)
	{
		return default;
	}

	public void Update()
	{
	}

	private void RefreshData()
	{
	}

	/// <summary>
	/// Same sendMsg default as MachineInfo.AddSand: true unless passed false.
	/// </summary>
	public void AddSand(int count,bool sendMsg=true)
	{
	}

	public MachineData GetData(MachineDataType type)
	{
		return default;
	}

	public StationInfo GetStation(int id)
	{
		return default;
	}

	public float GetResearchProfit(ResearchSkillType skill)
	{
		return default;
	}

	public double GetSecondIncome()
	{
		return default;
	}

	/// <summary>
	/// Overload for a world chosen by the caller instead of the parameterless form.
	/// </summary>
	public double GetSecondIncome(int worldID)
	{
		return default;
	}

	public bool CanUpgrade()
	{
		return default;
	}

	public void SaveData()
	{
	}

	public MachineData GetCanUpgradeData()
	{
		return default;
	}
}
