using System;
using System.Collections.Generic;
using UnityEngine;

public class ADUpInfo
{
	public ADUpType type;

	private float curTime;

	private float showTime;

	public float useTime;

	public ADUpState state;

	public float curMul;

	private float boostMul;

	private float boostTime;

	private float readyBoostTime;

	public bool isPause;

	/// <summary>
	/// ADUpMgr's name for type.
	/// </summary>
	public ADUpType adType { get { return type; } set { type = value; } }

	public int useADTipID;

	public string adName;

	public string upgradeInfo;

	public bool isDetermine;

	public int num;

	public int progress;

	public int progressMax;

	/// <summary>
	/// Starts the boost for useTime seconds.
	/// </summary>
	public void Use()
	{
		state = ADUpState.InUse;
		curTime = 0;
	}

	/// <summary>
	/// Counts an active boost down; true on the frame it ends.
	/// </summary>
	public bool Update(float deltaTime)
	{
		if (state != ADUpState.InUse || isPause)
			return false;
		curTime += deltaTime;
		if (curTime < useTime)
			return false;
		state = ADUpState.Ready;
		return true;
	}

	public float GetLeftTime()
	{
		return state == ADUpState.InUse ? useTime - curTime : 0;
	}
}

public class AutoAreaInfo : BaseAreaInfo
{
	public Dictionary<AutoAreaDataType, AutoAreaData> dataDic;

	/// <summary>
	/// The {0} slot puts a prefix in front of the sand count key, so each area's count is saved
	/// under its own key.
	/// </summary>
	private const string AUTOAREA_SAND_COUNT_KEY = "{0}_AutoAreaSandCount";

	private float m_sandCount;

	private float m_tripTime;

	private const string AUTOAREA_UNLOCK_KEY = "{0}_AutoAreaUnlock";

	private bool m_isUnlock;

	private double unlockCost;

	public bool IsUnlock { get { return m_isUnlock; } }

	public double UnlockCost { get { return unlockCost; } }

	public override string GetSaveKey(string key)
	{
		return string.Format(key, worldID + "_AutoArea");
	}

	/// <summary>
	/// The area can be bought once the UnlockAutoArea research is done and the coins are there.
	/// </summary>
	public bool CanUnlock()
	{
		return !m_isUnlock && ResearchMgr.Instance.GetLockInfoWithSkill(worldID, ResearchArea.Sand, ResearchSkillType.UnlockAutoArea) == null
			&& CurrencyMgr.Instance.GetCoin() >= unlockCost;
	}

	public void Unlock()
	{
		if (!CanUnlock())
			return;
		CurrencyMgr.Instance.AddCoin(-unlockCost);
		m_isUnlock = true;
		PlayerPrefs.SetInt(GetSaveKey(AUTOAREA_UNLOCK_KEY), 1);
	}

	/// <summary>
	/// Once unlocked, the rigs gather RigSpeed sand a second; each full load (RigCapacity) goes to
	/// the machine, where it is made into bricks, and the rigs dig again after its trip (3 seconds
	/// at speed 1, as an excavator's pour).
	/// </summary>
	public void Update()
	{
		if (!m_isUnlock)
			return;
		if (m_tripTime > 0)
		{
			m_tripTime -= Time.deltaTime;
			return;
		}
		float speed = GetData(AutoAreaDataType.RigSpeed).GetValue();
		m_sandCount += speed * Time.deltaTime;
		int load = (int)GetData(AutoAreaDataType.RigCapacity).GetValue();
		if (m_sandCount < load || MachineCtrl.Instance == null)
			return;
		m_sandCount -= load;
		m_tripTime = 3f / speed;
		MachineCtrl.Instance.AutoAreaAddSand(load);
	}

	public void SaveData()
	{
		PlayerPrefs.SetFloat(GetSaveKey(AUTOAREA_SAND_COUNT_KEY), m_sandCount);
	}

	/// <summary>
	/// Builds one AutoAreaData per RefAutoArea row, each at its saved level (or DefaultLv).
	/// </summary>
	public void InitData()
	{
		dataDic = new Dictionary<AutoAreaDataType, AutoAreaData>();
		dataList = new List<BaseDataInfo>();
		foreach (RefAutoArea refAutoArea in RefAutoArea.cacheMap.Values)
		{
			AutoAreaData data = new AutoAreaData();
			data.SetData(this, refAutoArea);
			data.Init(worldID, GetSaveKey("{0}_" + refAutoArea.AutoAreaDataType), refAutoArea.DefaultLv);
			dataDic[refAutoArea.AutoAreaDataType] = data;
			dataList.Add(data);
		}
		m_sandCount = PlayerPrefs.GetFloat(GetSaveKey(AUTOAREA_SAND_COUNT_KEY), 0);
		m_isUnlock = PlayerPrefs.GetInt(GetSaveKey(AUTOAREA_UNLOCK_KEY), 0) == 1;
		unlockCost = GlobalData.GameBase.autoAreaUnlockCost * JsonMgr.Instance.GetJsonInfo().unlock_cost_mul;
		RefreshMgrSkillEffect();
		RefreshResearch();
	}

	public AutoAreaData GetData(AutoAreaDataType type)
	{
		AutoAreaData data;
		return dataDic.TryGetValue(type, out data) ? data : null;
	}

	public AutoAreaData GetCanUpgradeData()
	{
		foreach (AutoAreaData data in dataDic.Values)
		{
			if (data.CanUpgrade())
				return data;
		}
		return null;
	}

	public override void RefreshMgrSkillEffect()
	{
		RefreshMgrSkillEffect(ManagerCardType.AutoArea);
	}

	/// <summary>
	/// The 3xx research skills belong to the auto area.
	/// </summary>
	public override void RefreshResearch()
	{
		researchMulDic = new Dictionary<ResearchSkillType, float>();
		foreach (ResearchSkillType skill in Enum.GetValues(typeof(ResearchSkillType)))
		{
			if ((int)skill / 100 == 3)
				researchMulDic[skill] = AutoAreaMgr.Instance.GetResearchProfit(skill);
		}
	}
}

public class AutoAreaMgr : Singleton<AutoAreaMgr>
{
	public static int curWorldID = 1;

	private Dictionary<int, AutoAreaInfo> infoDic;

	/// <summary>
	/// One AutoAreaInfo per world of RefWorld; a second Init starts again from the saved levels.
	/// </summary>
	public void Init()
	{
		Clear();
		foreach (RefWorld world in RefWorld.cacheMap.Values)
		{
			AutoAreaInfo info = new AutoAreaInfo();
			info.worldID = world.Index;
			info.InitData();
			infoDic[info.worldID] = info;
		}
		InitMsg();
	}

	public void Clear()
	{
		ClearMsg();
		infoDic = new Dictionary<int, AutoAreaInfo>();
	}

	private void InitMsg()
	{
		Send.RegisterMsg(SendType.WorldChange, WorldChange);
		Send.RegisterMsg(SendType.MgrCardAssignChange, MgrCardAssignChange);
		Send.RegisterMsg(SendType.ResearchUnlock, ResearchUnlock);
	}

	private void ClearMsg()
	{
		Send.UnregisterMsg(SendType.WorldChange, WorldChange);
		Send.UnregisterMsg(SendType.MgrCardAssignChange, MgrCardAssignChange);
		Send.UnregisterMsg(SendType.ResearchUnlock, ResearchUnlock);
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
	}

	private void ResearchUnlock(object[] objs)
	{
		GetInfo(curWorldID).RefreshResearch();
	}

	public AutoAreaInfo GetInfo(int _worldID)
	{
		AutoAreaInfo info;
		return infoDic.TryGetValue(_worldID, out info) ? info : null;
	}

	public void Update()
	{
		AutoAreaInfo info = GetInfo(curWorldID);
		if (info != null)
			info.Update();
	}

	public void SaveData()
	{
		foreach (AutoAreaInfo info in infoDic.Values)
			info.SaveData();
	}

	public AutoAreaData GetData(AutoAreaDataType type)
	{
		return GetInfo(curWorldID).GetData(type);
	}

	/// <summary>
	/// Neutral (1): ResearchArea has no member for the auto area's 3xx skills.
	/// </summary>
	public float GetResearchProfit(ResearchSkillType skill)
	{
		return 1f;
	}

	public bool CanUpgrade()
	{
		return GetCanUpgradeData() != null;
	}

	public AutoAreaData GetCanUpgradeData()
	{
		return GetInfo(curWorldID).GetCanUpgradeData();
	}
}

public class BaseAreaInfo
{
	public int worldID;

	public List<BaseDataInfo> dataList;

	public Dictionary<ManagerCardSkill, float> skillMulDic;

	/// <summary>
	/// AREA_LV holds no format slot.
	/// </summary>
	private const string AREA_LV = "LV";

	private int m_areaLv;

	public int maxAreaLv;

	public Dictionary<ResearchSkillType, float> researchMulDic;

	/// <summary>
	/// Fills the key's {0} slot, so each world saves under its own key; areas add their name.
	/// </summary>
	public virtual string GetSaveKey(string key)
	{
		return string.Format(key, worldID);
	}

	public virtual void Reset()
	{
	}

	public virtual void RefreshMgrSkillEffect()
	{
	}

	public virtual void RefreshResearch()
	{
	}

	/// <summary>
	/// Rebuilds skillMulDic from the manager cards assigned to this area's type.
	/// </summary>
	protected void RefreshMgrSkillEffect(ManagerCardType type)
	{
		skillMulDic = new Dictionary<ManagerCardSkill, float>();
		foreach (ManagerCardSkill skill in Enum.GetValues(typeof(ManagerCardSkill)))
			skillMulDic[skill] = GetSkillEffect(type, skill);
	}

	/// <summary>
	/// The effect of the cards assigned to that type in the current world; 1 with none.
	/// </summary>
	public static float GetSkillEffect(ManagerCardType type, ManagerCardSkill skill)
	{
		return ManagerCardMgr.Instance.GetSkillEffect(type, skill);
	}

	/// <summary>
	/// The research multiplier of the skill named like a data item; 1 when there is none.
	/// </summary>
	public float GetResearchMul(string name)
	{
		ResearchSkillType skill;
		float mul;
		if (researchMulDic != null && Enum.TryParse(name, out skill) && researchMulDic.TryGetValue(skill, out mul))
			return mul;
		return 1f;
	}

	/// <summary>
	/// The manager-card multiplier of the skill named like a data item; 1 when there is none.
	/// </summary>
	public float GetSkillMul(string name)
	{
		ManagerCardSkill skill;
		float mul;
		if (skillMulDic != null && Enum.TryParse(name, out skill) && skillMulDic.TryGetValue(skill, out mul))
			return mul;
		return 1f;
	}
}

public class BuildingGroup
{
	public int worldID;

	private Dictionary<int, BuildingInfo> infoDic = new Dictionary<int, BuildingInfo>();

	public BuildingInfo GetInfo(int index)
	{
		BuildingInfo info;
		if (!infoDic.TryGetValue(index, out info))
		{
			info = new BuildingInfo { group = this, index = index };
			info.Load();
			infoDic[index] = info;
		}
		return info;
	}
}

public class BuildingInfo
{
	public BuildingGroup group;

	public int index;

	/// <summary>
	/// Format placeholders are filled by string.Format; the key holds two slots, so each building
	/// step is saved under its own key and steps do not overwrite each other.
	/// </summary>
	private const string BUILDING_STEP_KEY = "{0}_BuildingStep_{1}";

	private int m_buildingStep;

	private int maxStep;

	/// <summary>
	/// This key takes three format slots, one more than the step key, so completion is saved as a
	/// separate flag per entry rather than as one value per building.
	/// </summary>
	private const string BUILDING_COMPLETE_KEY = "{0}_BuildingComplete_{1}_{2}";

	private Dictionary<int, bool> buildingCompleteDic;

	/// <summary>
	/// The construction of this building: one step a delivered brick, saved under its key.
	/// </summary>
	public int BuildingStep
	{
		get { return m_buildingStep; }
		set
		{
			m_buildingStep = value;
			UnityEngine.PlayerPrefs.SetInt(string.Format(BUILDING_STEP_KEY, group.worldID, index), value);
		}
	}

	public float GetProgress()
	{
		return UnityEngine.Mathf.Clamp01((float)m_buildingStep / maxStep);
	}

	public void Load()
	{
		maxStep = 40;
		m_buildingStep = UnityEngine.PlayerPrefs.GetInt(string.Format(BUILDING_STEP_KEY, group.worldID, index), 0);
	}
}

public class BuildingMgr : Singleton<BuildingMgr>
{
	public Dictionary<int, BuildingGroup> groupDic = new Dictionary<int, BuildingGroup>();

	/// <summary>
	/// Each building's steps are read back from their keys when first asked for.
	/// </summary>
	public void Init()
	{
		groupDic = new Dictionary<int, BuildingGroup>();
	}

	public BuildingInfo GetInfo(int worldID, int index)
	{
		BuildingGroup group;
		if (!groupDic.TryGetValue(worldID, out group))
		{
			group = new BuildingGroup { worldID = worldID };
			groupDic[worldID] = group;
		}
		return group.GetInfo(index);
	}

	public void AddStep(int worldID, int index, int count)
	{
		GetInfo(worldID, index).BuildingStep += count;
	}
}

public class ChestInfo
{
	public RefChest refChest;

	public List<ChestInfo> chestInfoList;

	private const string CHEST_COUNT_KEY = "{0}_ChestCount";

	private int m_chestCount;

	/// <summary>
	/// Chests of this kind owned and not opened yet, saved under the chest's index.
	/// </summary>
	public int ChestCount
	{
		get { return m_chestCount; }
		set
		{
			m_chestCount = value;
			UnityEngine.PlayerPrefs.SetInt(string.Format(CHEST_COUNT_KEY, refChest.Index), value);
		}
	}

	public ChestInfo(RefChest _refChest)
	{
		refChest = _refChest;
		m_chestCount = UnityEngine.PlayerPrefs.GetInt(string.Format(CHEST_COUNT_KEY, refChest.Index), 0);
	}

	/// <summary>
	/// CashRewardTime seconds of the current world's income.
	/// </summary>
	public double GetCash()
	{
		return refChest.CashRewardTime * MachineMgr.Instance.GetSecondIncome();
	}

	/// <summary>
	/// Gives the chest's rewards: its cash, and MgrCount cards of the chest's rarity (Legendary
	/// draws Epic) sharing CardCount pieces; a card got for the first time is unlocked.
	/// </summary>
	public List<ChestRewardData> Open()
	{
		List<ChestRewardData> rewardList = new List<ChestRewardData>();
		double cash = GetCash();
		CurrencyMgr.Instance.AddCoin(cash);
		rewardList.Add(new ChestRewardData { rewardType = ChestRewardType.Cash, rewardCount = cash });
		Dictionary<ManagerCardRarity, int> countDic = new Dictionary<ManagerCardRarity, int>();
		countDic[(ManagerCardRarity)Math.Min((int)refChest.ChestRarity, (int)ManagerCardRarity.Epic)] = refChest.MgrCount;
		foreach (int index in ManagerCardMgr.Instance.GetChestManagerCardList(countDic))
		{
			ManagerCardInfo cardInfo = ManagerCardMgr.Instance.GetCardInfo(index);
			ManagerCardMgr.Instance.GetCard(cardInfo, true);
			cardInfo.AddPiece(refChest.CardCount / refChest.MgrCount);
			rewardList.Add(new ChestRewardData { rewardType = ChestRewardType.Manager, rewardID = index, rewardCount = refChest.CardCount / refChest.MgrCount });
		}
		return rewardList;
	}
}
