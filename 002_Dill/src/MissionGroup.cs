/*
 * Holds one world's mission group: its world, its kind, the mission infos, the current missions
 * and the mission data. Its methods change no state: lookups give null, IsCurMissionAllComplete
 * gives false and the counts give 0, so callers must handle those results.
 */
using System.Collections.Generic;

using Il2CppDummyDll;

[Token(Token = "0x20000CB")]
public class MissionGroup
{
	[Token(Token = "0x6000568")]
	[Address(RVA = "0xEBD670", Offset = "0xEBD670", VA = "0xEBD670")]
	public void AddData(MissionData data)
	{
	}

	[Token(Token = "0x6000569")]
	[Address(RVA = "0xEBD6E0", Offset = "0xEBD6E0", VA = "0xEBD6E0")]
	public MissionData GetMissionData(int missionID)
	{
		// Null for any missionID, so the result needs a check before use.
		return null;
	}

	[Token(Token = "0x4000495")]
	private const string COMPELTE_MISSION_GROUP_COUNT_KEY = "CompleteMissionGroupCount_{0}";

	[Token(Token = "0x4000492")]
	[FieldOffset(Offset = "0x8")]
	public int worldID;

	/// <summary>
	/// The group's kind, which keys its missions' saved state.
	/// </summary>
	public MissionType Type;

	/// <summary>
	/// infoList starts empty and is never null at creation, unlike curMissionList and
	/// missionDataList, which have no initializer and stay null until assigned.
	/// </summary>
	public List<MissionInfo> infoList = new List<MissionInfo>();

	[Token(Token = "0x4000493")]
	[FieldOffset(Offset = "0xC")]
	public List<MissionInfo> curMissionList;

	[Token(Token = "0x4000494")]
	[FieldOffset(Offset = "0x10")]
	public List<MissionData> missionDataList;

	/// <summary>
	/// The getter gives 0 and the setter keeps nothing, so the property reads 0 whatever is written
	/// and leaves m_completeGroupCount untouched.
	/// </summary>
	[Token(Token = "0x17000036")]
	public int CompleteGroupCount { [Token(Token = "0x6000564")] [Address(RVA = "0xEBD2E8", Offset = "0xEBD2E8", VA = "0xEBD2E8")] get { return 0; } [Token(Token = "0x6000565")] [Address(RVA = "0xEBD2F0", Offset = "0xEBD2F0", VA = "0xEBD2F0")] set { } }

	[Token(Token = "0x4000496")]
	[FieldOffset(Offset = "0x14")]
	private int m_completeGroupCount;

	[Token(Token = "0x6000567")]
	[Address(RVA = "0xEBD514", Offset = "0xEBD514", VA = "0xEBD514")]
	public void ResetAll()
	{
	}

	[Token(Token = "0x600056A")]
	[Address(RVA = "0xEBD7BC", Offset = "0xEBD7BC", VA = "0xEBD7BC")]
	public void InitCurMission()
	{
	}

	[Token(Token = "0x600056B")]
	[Address(RVA = "0xEBE044", Offset = "0xEBE044", VA = "0xEBE044")]
	public MissionInfo GetMissionInfo(int index)
	{
		return null;
	}

	[Token(Token = "0x600056C")]
	[Address(RVA = "0xEBE110", Offset = "0xEBE110", VA = "0xEBE110")]
	public void MissionValueAdd(MissionType type, double value)
	{
	}

	[Token(Token = "0x600056D")]
	[Address(RVA = "0xEBD928", Offset = "0xEBD928", VA = "0xEBD928")]
	public void SetMissionInfo(MissionInfo _info)
	{
	}

	[Token(Token = "0x600056E")]
	[Address(RVA = "0xEBE594", Offset = "0xEBE594", VA = "0xEBE594")]
	public bool IsCurMissionAllComplete()
	{
		// Always false, so a caller waiting on this method never sees the group complete.
		return default(bool);
	}

	[Token(Token = "0x600056F")]
	[Address(RVA = "0xEBE670", Offset = "0xEBE670", VA = "0xEBE670")]
	public int GetCompleteCount()
	{
		return 0;
	}

	[Token(Token = "0x6000570")]
	[Address(RVA = "0xEBE7A8", Offset = "0xEBE7A8", VA = "0xEBE7A8")]
	public void AllComplete()
	{
	}

	[Token(Token = "0x6000571")]
	[Address(RVA = "0xEBEB74", Offset = "0xEBEB74", VA = "0xEBEB74")]
	public BaseDataInfo GetUpgradeTarget(out ManagerCardType type, out MissionInfo missionInfo)
	{
		// Out parameters must be set before returning: type gets the enum's default and
		// missionInfo null, like the result.
		type = default(ManagerCardType);
		missionInfo = null;
		return null;
	}
}
