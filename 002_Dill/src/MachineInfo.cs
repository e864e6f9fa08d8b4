using System.Collections.Generic;
using UnityEngine;


public class MachineInfo : BaseAreaInfo
{
	public int SandCount
	{
		get;set;
	}
	/// <summary>
	/// The "{0}" slot must stay so string.Format yields one key per argument; dropping it makes
	/// every machine share one saved count.
	/// </summary>
	private const string MACHINE_SAND_COUNT_KEY = "{0}_MachineSandCount";
	private int m_sandCount = 0;
	public Dictionary<MachineDataType,MachineData> dataDic;
	private List<StationInfo> stationList;
	/// <summary>
	/// curTime starts at 1.0f rather than 0, unlike maxTime.
	/// </summary>
	private float curTime = 1.0f;
	private float maxTime = 0;
	private float speedProfit = 1.0f;
	private float forkliftTime;

	public override string GetSaveKey(string key)
	{
		return default;
	}

	public override void Reset()
	{
	}

	public void RefreshData()
	{
	}

	private void InitStation()
	{
	}

	public MachineData GetData(MachineDataType type)
	{
		return default;
	}

	public void Update()
	{
	}

	/// <summary>
	/// sendMsg defaults to true; pass false to add sand without the message.
	/// </summary>
	public void AddSand(int count,bool sendMsg=true)
	{
	}

	public StationInfo GetStation(int id)
	{
		return default;
	}

	public double GetSecondIncome()
	{
		return default;
	}

	public float GetSecondBrick()
	{
		return default;
	}

	public MachineData GetCanUpgradeData()
	{
		return default;
	}

	public override void RefreshMgrSkillEffect()
	{
	}

	public void SaveData()
	{
	}

	public override void RefreshResearch ()
	{
	}
}
