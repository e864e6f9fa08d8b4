using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class MachineInfo : BaseAreaInfo
{
	public int SandCount
	{
		get { return m_sandCount; }
		set { m_sandCount = value; }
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
	/// <summary>
	/// The machine's layout (Config/MachineLayout.json): per level, the models of the machine and
	/// of the forklift lines as TransformData JSON; the points the stations bind to.
	/// </summary>
	public List<string> machineModel;
	public List<string> forkliftModel;
	public List<PointData> machinePoint;
	public int autoSandNum;
	public int regionUnlockID;
	public bool needRebake;
	public int machineType;

	public override string GetSaveKey(string key)
	{
		return string.Format(key, worldID + "_Machine");
	}

	/// <summary>
	/// Empties the machine's sand and restarts its production timer.
	/// </summary>
	public override void Reset()
	{
		SandCount = 0;
		curTime = 1.0f;
		forkliftTime = 0;
	}

	/// <summary>
	/// The first call builds one MachineData per RefMachine row (each at its saved level, or
	/// DefaultLv) and loads the saved sand; every call recomputes the stations and the production
	/// time from the current levels.
	/// </summary>
	public void RefreshData()
	{
		if (dataDic == null)
		{
			dataDic = new Dictionary<MachineDataType, MachineData>();
			dataList = new List<BaseDataInfo>();
			foreach (RefMachine refMachine in RefMachine.cacheMap.Values)
			{
				MachineData data = new MachineData();
				data.SetData(this, refMachine);
				data.dataType = (int)ManagerCardType.Machine;
				data.Init(worldID, GetSaveKey("{0}_" + refMachine.MachineDataType), refMachine.DefaultLv);
				dataDic[refMachine.MachineDataType] = data;
				dataList.Add(data);
			}
			SandCount = PlayerPrefs.GetInt(GetSaveKey(MACHINE_SAND_COUNT_KEY), 0);
			Newtonsoft.Json.Linq.JObject layout = Newtonsoft.Json.Linq.JObject.Parse(Resources.Load<TextAsset>("Config/MachineLayout").text);
			machineModel = layout["machineModel"].Select(_model => _model.ToString()).ToList();
			forkliftModel = layout["forkliftModel"].Select(_model => _model.ToString()).ToList();
			machinePoint = layout["machinePoint"].Select(_point => new PointData { id = (int)_point["id"], path = (string)_point["path"] }).ToList();
			RefreshMgrSkillEffect();
			RefreshResearch();
		}
		InitStation();
		MachineData productSpeed = GetData(MachineDataType.ProductSpeed);
		float speed = productSpeed != null ? productSpeed.GetValue() : 0;
		// Seconds per brick; no speed means no production.
		maxTime = speed > 0 ? 1f / speed : float.MaxValue;
	}

	/// <summary>
	/// Three stations, each holding its StationNCapacity at the StationCapacity level.
	/// </summary>
	private void InitStation()
	{
		stationList = new List<StationInfo>();
		MachineData stationCapacity = GetData(MachineDataType.StationCapacity);
		RefMachineLvCost row = RefMachineLvCost.GetRef(stationCapacity != null ? stationCapacity.Lv : 1);
		if (row == null)
			return;
		double[] capacity = { row.Station1Capacity, row.Station2Capacity, row.Station3Capacity };
		for (int i = 0; i < capacity.Length; i++)
		{
			StationInfo station = new StationInfo();
			station.id = i;
			station.capacity = (int)capacity[i];
			stationList.Add(station);
		}
	}

	public MachineData GetData(MachineDataType type)
	{
		MachineData data;
		return dataDic.TryGetValue(type, out data) ? data : null;
	}

	/// <summary>
	/// Turns one sand into one brick every maxTime seconds (sped up by speedProfit) while sand is
	/// there and its stations have room, and sends ProductItem for each brick.
	/// </summary>
	public void Update()
	{
		curTime += Time.deltaTime * speedProfit;
		if (curTime < maxTime)
			return;
		if (SandCount <= 0 || (MachineCtrl.Instance != null && MachineCtrl.Instance.IsFull(worldID)))
		{
			curTime = maxTime;
			return;
		}
		curTime -= maxTime;
		SandCount--;
		Send.SendMsg(SendType.ProductItem, worldID);
	}

	/// <summary>
	/// sendMsg defaults to true; pass false to add sand without the message.
	/// </summary>
	public void AddSand(int count,bool sendMsg=true)
	{
		SandCount += count;
		if (sendMsg)
			Send.SendMsg(SendType.SandChange, worldID, SandCount);
	}

	public StationInfo GetStation(int id)
	{
		return id >= 0 && id < stationList.Count ? stationList[id] : null;
	}

	/// <summary>
	/// Bricks per second sold at this world's BrickPrice, doubled while the double-income bank runs.
	/// </summary>
	public double GetSecondIncome()
	{
		OfficeData brickPrice = OfficeMgr.Instance.GetInfo(worldID).GetData(OfficeDataType.BrickPrice);
		return GetSecondBrick() * (brickPrice != null ? brickPrice.GetValue() : 0) * (DoubleRVMgr.Instance.inUse ? 2 : 1);
	}

	public float GetSecondBrick()
	{
		return maxTime > 0 && maxTime < float.MaxValue ? speedProfit / maxTime : 0;
	}

	public MachineData GetCanUpgradeData()
	{
		foreach (MachineData data in dataDic.Values)
		{
			if (data.CanUpgrade())
				return data;
		}
		return null;
	}

	public override void RefreshMgrSkillEffect()
	{
		RefreshMgrSkillEffect(ManagerCardType.Machine);
	}

	public void SaveData()
	{
		PlayerPrefs.SetInt(GetSaveKey(MACHINE_SAND_COUNT_KEY), SandCount);
	}

	/// <summary>
	/// The 1xx research skills belong to the factory.
	/// </summary>
	public override void RefreshResearch ()
	{
		researchMulDic = new Dictionary<ResearchSkillType, float>();
		foreach (ResearchSkillType skill in Enum.GetValues(typeof(ResearchSkillType)))
		{
			if ((int)skill / 100 == 1)
				researchMulDic[skill] = MachineMgr.Instance.GetResearchProfit(skill);
		}
	}
}
