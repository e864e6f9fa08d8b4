using System.Collections.Generic;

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

	private const string AUTOAREA_UNLOCK_KEY = "{0}_AutoAreaUnlock";

	private bool m_isUnlock;

	private double unlockCost;
}

public class AutoAreaMgr : Singleton<AutoAreaMgr>
{
	public static int curWorldID;

	private Dictionary<int, AutoAreaInfo> infoDic;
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
}

public class BuildingGroup
{
	public int worldID;

	private Dictionary<int, BuildingInfo> infoDic;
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
}

public class BuildingMgr : Singleton<BuildingMgr>
{
	public Dictionary<int, BuildingGroup> groupDic;
}

public class ChestInfo
{
	public RefChest refChest;

	public List<ChestInfo> chestInfoList;

	private const string CHEST_COUNT_KEY = "{0}_ChestCount";

	private int m_chestCount;
}
