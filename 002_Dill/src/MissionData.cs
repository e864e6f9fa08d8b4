using Il2CppDummyDll;

[Token(Token = "0x20000CA")]
public class MissionData
{
	[Token(Token = "0x400048E")]
	[FieldOffset(Offset = "0x8")]
	public int worldID;

	[Token(Token = "0x400048F")]
	[FieldOffset(Offset = "0xC")]
	public RefMission refMission;

	// The row's fields under the names the mission code reads.
	public int DataUID { get { return refMission.MissionId; } }

	public MissionMethod method { get { return refMission.MissionMethod; } }

	public MissionType missionType { get { return refMission.MissionType; } }

	public string missionIcon { get { return refMission.IconStr; } }

	public double targetValue { get { return refMission.Condition; } }

	public int reward { get { return refMission.RewardValue; } }

	public int rewardType { get { return (int)refMission.RewardType; } }

	/// <summary>
	/// RefMission names no manager skill for a mission: none.
	/// </summary>
	public ManagerCardSkill skillType;

	/// <summary>
	/// A mission with an item of its own (one named like its type) has that item of the current
	/// world as its data, of the kind BaseDataType gives that world; others have none.
	/// </summary>
	public BaseDataType rewardDataType
	{
		get { return rewardDataInfo != null ? BaseDataType.MANAGER + MachineMgr.curWorldID : BaseDataType.NONE; }
	}

	/// <summary>
	/// The area item named like the mission type (MissionType.ExcavatorSpeed: the Sand area's
	/// ExcavatorSpeed), the one the mission's progress comes from; null when no item is named so.
	/// </summary>
	public BaseDataInfo rewardDataInfo
	{
		get
		{
			string name = missionType.ToString();
			if (System.Enum.TryParse(name, out SandDataType sand))
				return SandMgr.Instance.GetData(sand);
			if (System.Enum.TryParse(name, out OfficeDataType office))
				return OfficeMgr.Instance.GetData(office);
			if (System.Enum.TryParse(name, out MachineDataType machine))
				return MachineMgr.Instance.GetData(machine);
			return null;
		}
	}

	/// <summary>
	/// Prefix for the saved state key; GetKey adds the world and mission identifiers.
	/// </summary>
	[Token(Token = "0x4000490")]
	private const string MISSION_STATE = "MissionState_";

	[Token(Token = "0x17000035")]
	public MissionState MissionState { [Token(Token = "0x600055D")] [Address(RVA = "0xEBD0E8", Offset = "0xEBD0E8", VA = "0xEBD0E8")] get { return default(MissionState); } [Token(Token = "0x600055E")] [Address(RVA = "0xEBD0F0", Offset = "0xEBD0F0", VA = "0xEBD0F0")] set { } }

	[Token(Token = "0x4000491")]
	[FieldOffset(Offset = "0x10")]
	private MissionState m_state;

	[Token(Token = "0x6000563")]
	[Address(RVA = "0xEBD114", Offset = "0xEBD114", VA = "0xEBD114")]
	private string GetKey()
	{
		return null;
	}

	[Token(Token = "0x6000560")]
	[Address(RVA = "0xEBD274", Offset = "0xEBD274", VA = "0xEBD274")]
	private void InitData()
	{
	}

	[Token(Token = "0x6000561")]
	[Address(RVA = "0xEBD298", Offset = "0xEBD298", VA = "0xEBD298")]
	public void Complete()
	{
	}

	[Token(Token = "0x6000562")]
	[Address(RVA = "0xEBD2C4", Offset = "0xEBD2C4", VA = "0xEBD2C4")]
	public void ResetAll()
	{
	}
}
