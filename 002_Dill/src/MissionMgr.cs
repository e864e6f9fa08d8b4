/*
 * Owns three mission groups of ten slots each, loaded from PlayerPrefs at Init, and turns game
 * events into mission progress. Upgrade and cash-change messages become message 19007, which
 * carries a MissionType and an amount; MissionValueAdd gives that amount to every unlocked slot of
 * that type in the current world's groups. Worlds 3 and 4 reuse groups 0 and 1, so GetCurGroup and
 * GetInfoList merge the current world's group with those aliases, each group once. Claiming goes
 * through MissionComplete, which pays the reward and advances completeCount, the index
 * GetCurMission reads. Init must run before any other call, because the dictionaries and listeners
 * are created there.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class MissionMgr : Singleton<MissionMgr>
{
	public bool MissionGuide
	{
		get
		{
			return this.m_missionGuide;
		}
		set
		{
			this.m_missionGuide = value;
			// Saved as 1 or 0 and read back in Init.
			PlayerPrefs.SetInt("MissionGuide", this.m_missionGuide ? 1 : 0);
		}
	}


	public void Init()
	{
		// Missions start in the world the game is in.
		this.curWorldID = MachineMgr.curWorldID;
		// Order matters: the groups must exist before InitCurMission counts claimed slots, and
		// RefreshMissionTip at the end reads both the groups and the freshly reset TotalReward.
		this.InitList();
		this.InitCurMission();
		this.InitMsg();
		// Both statics are reset on every Init, including the restart done by ResetAll.
		MissionMgr.maxSelectMission = 1;
		MissionMgr.TotalReward = 0;
		this.MissionGuide = (PlayerPrefs.GetInt("MissionGuide", 0) == 1);
		this.RefreshMissionTip();
	}

	public void Clear()
	{
		this.ClearMsg();
	}

	private void InitList()
	{
		this.groupDic = new Dictionary<int, MissionGroup>();
		this.typeDescDic = new Dictionary<MissionType, string>();
		this.methodTypeDic = new Dictionary<MissionType, MissionMethod>();
		this.skillMulDic = new Dictionary<ManagerCardSkill, float>();
		// Builds groups 0 to 2 with Type set to MissionType.A plus the group number, so the
		// members after A are used in order; each group gets slots 0 to 9, and each slot loads or
		// draws its data inside Init.
		for (int i = 0; i <= 2; i++)
		{
			MissionGroup missionGroup = new MissionGroup();
			missionGroup.worldID = i;
			missionGroup.Type = MissionType.A + i;
			for (int j = 1; j <= 10; j++)
			{
				MissionInfo missionInfo = new MissionInfo();
				missionInfo.MissionIndex = j - 1;
				missionInfo.Init(missionGroup);
				missionGroup.infoList.Add(missionInfo);
				// Only the first slot seen for a type fills these maps, so the type description
				// carries that slot's target in place of '#', and that slot's method stands for
				// the type.
				if (!this.typeDescDic.ContainsKey(missionInfo.MissionType))
				{
					this.typeDescDic.Add(missionInfo.MissionType, missionInfo.GetDesc());
				}
				if (!this.methodTypeDic.ContainsKey(missionInfo.MissionType))
				{
					this.methodTypeDic.Add(missionInfo.MissionType, missionInfo.missionData.method);
				}
			}
			this.groupDic.Add(i, missionGroup);
		}
	}

	public MissionGroup GetGroup(int worldID)
	{
		MissionGroup result;
		// Worlds 3 and 4 have no group of their own and share groups 0 and 1; any other id outside
		// 0 to 2 gives null.
		if (worldID == 3)
		{
			result = this.groupDic[0];
		}
		else if (worldID == 4)
		{
			result = this.groupDic[1];
		}
		else if (this.groupDic.ContainsKey(worldID))
		{
			result = this.groupDic[worldID];
		}
		else
		{
			result = null;
		}
		return result;
	}

	private void InitCurMission()
	{
		// Counts only claimed (Complete) slots, not Completing ones; the unlock check is keyed by
		// the group's position in the merged list, not by its world id.
		this.completeCount = 0;
		List<MissionGroup> list = MissionMgr.GetCurGroup(this.curWorldID);
		for (int i = 0; i < list.Count; i++)
		{
			MissionGroup missionGroup = list[i];
			for (int j = 0; j < missionGroup.infoList.Count; j++)
			{
				if (Data.IsUnlock(Data.GetMissionDependUnlockType(i), -1))
				{
					if (missionGroup.infoList[j].MissionState == MissionState.Complete)
					{
						this.completeCount++;
					}
				}
			}
		}
	}

	private void InitMsg()
	{
		// A second Init (a restart) listens once, not twice.
		this.ClearMsg();
		// 19007 is the progress message built by AreaUpgrade and GoldChange, 19003 makes slots
		// refresh on a card assignment, and 19010 carries the new world id.
		MgrAction.GetInstance().AddMsgListener(19007, new HandlerMessage(this.MissionValueAdd));
		MgrAction.GetInstance().AddMsgListener(19003, new HandlerMessage(this.MgrCardAssignChange));
		MgrAction.GetInstance().AddMsgListener(19010, new HandlerMessage(this.WorldChange));
		Send.RegisterMsg(SendType.SandUpgrade, this.SandUpgrade);
		Send.RegisterMsg(SendType.OfficeUpgrade, this.OfficeUpgrade);
		Send.RegisterMsg(SendType.MachineUpgrade, this.MachineUpgrade);
		Send.RegisterMsg(SendType.GoldChange, this.GoldChange);
	}

	private void ClearMsg()
	{
		MgrAction.GetInstance().RemoveMsgListener(19007, new HandlerMessage(this.MissionValueAdd));
		MgrAction.GetInstance().RemoveMsgListener(19003, new HandlerMessage(this.MgrCardAssignChange));
		MgrAction.GetInstance().RemoveMsgListener(19010, new HandlerMessage(this.WorldChange));
		Send.UnregisterMsg(SendType.SandUpgrade, this.SandUpgrade);
		Send.UnregisterMsg(SendType.OfficeUpgrade, this.OfficeUpgrade);
		Send.UnregisterMsg(SendType.MachineUpgrade, this.MachineUpgrade);
		Send.UnregisterMsg(SendType.GoldChange, this.GoldChange);
	}

	/// <summary>
	/// An upgraded area item feeds the missions of the type named like it (SandDataType.TruckCount
	/// feeds MissionType.TruckCount); items with no such mission type feed none.
	/// </summary>
	private void AreaUpgrade(string itemType)
	{
		MissionType type;
		if (Enum.TryParse(itemType, out type))
		{
			MgrAction.GetInstance().Dispatch(19007, new object[] { type, 1 });
		}
	}

	private void SandUpgrade(object[] objs)
	{
		// A missing payload, or an object of another type, gives a null name through ?., which
		// TryParse rejects, so nothing is dispatched.
		this.AreaUpgrade((objs.Length > 0 ? objs[0] as SandData : null)?.refSand.SandDataType.ToString());
	}

	private void OfficeUpgrade(object[] objs)
	{
		this.AreaUpgrade((objs.Length > 0 ? objs[0] as OfficeData : null)?.refOffice.OfficeDataType.ToString());
	}

	private void MachineUpgrade(object[] objs)
	{
		this.AreaUpgrade((objs.Length > 0 ? objs[0] as MachineData : null)?.refMachine.MachineDataType.ToString());
	}

	/// <summary>
	/// objs: CurrencyType, old value, new value. Coins gained feed EarnCash, coins paid SpendCash.
	/// </summary>
	private void GoldChange(object[] objs)
	{
		// objs[0] is unboxed as a CurrencyType and objs[1] and objs[2] as doubles, so a payload of
		// other types throws instead of being skipped.
		if (objs.Length != 3 || (CurrencyType)objs[0] != CurrencyType.Cash)
		{
			return;
		}
		// Example: old 100 and new 250 give +150, so EarnCash 150; old 250 and new 100 give
		// SpendCash 150; no change gives SpendCash 0. The int cast drops any fraction.
		double change = (double)objs[2] - (double)objs[1];
		MgrAction.GetInstance().Dispatch(19007, new object[] { change > 0 ? MissionType.EarnCash : MissionType.SpendCash, (int)Math.Abs(change) });
	}

	private void MissionValueAdd(object[] objs)
	{
		// The payload must be exactly a MissionType and an int; anything else is ignored.
		if (objs == null || objs.Length != 2)
		{
			return;
		}
		// The amount must be a boxed int; a boxed long or double fails the unbox.
		MissionType type = (MissionType)objs[0];
		int value = (int)objs[1];
		List<MissionGroup> curGroup = MissionMgr.GetCurGroup(this.curWorldID);
		for (int i = 0; i < curGroup.Count; i++)
		{
			MissionGroup missionGroup = curGroup[i];
			for (int j = 0; j < missionGroup.infoList.Count; j++)
			{
				// Slots of a locked group are skipped, and events seen while locked are not
				// counted later.
				if (Data.IsUnlock(Data.GetMissionDependUnlockType(i), -1))
				{
					if (missionGroup.infoList[j].missionData.missionType == type)
					{
						// Every unlocked mission of a matching type gets the value, so one
						// event can advance several missions.
						missionGroup.infoList[j].AddValue((double)value);
					}
				}
			}
		}
		// These notices go out even when no slot matched.
		Send.SendMsg(SendType.MissionValueChange);
		MessageCenter.Send(MessageName.OnRefreshPanel, UIConst.TopMissionPanel);
	}

	private void MgrCardAssignChange(object[] objs)
	{
		List<MissionGroup> curGroup = MissionMgr.GetCurGroup(this.curWorldID);
		// After the clear, GetMgrSkillEffect returns 1 for every skill until the map is filled
		// again; only slots without a skill type are refreshed here, and RefreshMgrSkillEffect
		// handles the others.
		this.skillMulDic.Clear();
		for (int i = 0; i < curGroup.Count; i++)
		{
			MissionGroup missionGroup = curGroup[i];
			for (int j = 0; j < missionGroup.infoList.Count; j++)
			{
				if (Data.IsUnlock(Data.GetMissionDependUnlockType(i), -1))
				{
					if (missionGroup.infoList[j].missionData.skillType == ManagerCardSkill.EMPTY)
					{
						missionGroup.infoList[j].RefreshData();
					}
				}
			}
		}
	}

	private void WorldChange(object[] objs)
	{
		if (objs == null || objs.Length != 1)
		{
			return;
		}
		// completeCount is recounted for the new world's groups; the slots themselves stay loaded.
		this.curWorldID = (int)objs[0];
		this.InitCurMission();
	}

	public List<MissionInfo> GetInfoList()
	{
		// The list is the current world plus the world 3 and 4 aliases, chosen by DHG.missionType,
		// each group once (an alias of the current world adds nothing); for any other kind it is null.
		MissionGroup group = this.GetGroup(this.curWorldID);
		MissionGroup group2 = this.GetGroup(3);
		MissionGroup group3 = this.GetGroup(4);
		List<MissionInfo> list = null;
		if (GlobalSingleton<DHG>.GetInstance().missionType == MissionKind.ALL)
		{
			list = new List<MissionInfo>();
			if (group != null)
			{
				list.AddRange(group.infoList);
			}
			if (group2 != null && group2 != group)
			{
				list.AddRange(group2.infoList);
			}
			if (group3 != null && group3 != group)
			{
				list.AddRange(group3.infoList);
			}
		}
		else if (GlobalSingleton<DHG>.GetInstance().missionType == MissionKind.OFFICE)
		{
			list = new List<MissionInfo>();
			if (group != null)
			{
				list.AddRange(group.infoList);
			}
			if (group2 != null && group2 != group)
			{
				list.AddRange(group2.infoList);
			}
		}
		else if (GlobalSingleton<DHG>.GetInstance().missionType == MissionKind.HOME)
		{
			list = new List<MissionInfo>();
			if (group != null)
			{
				list.AddRange(group.infoList);
			}
			if (group3 != null && group3 != group)
			{
				list.AddRange(group3.infoList);
			}
		}
		return list;
	}

	public MissionInfo GetMissionInfo(int index)
	{
		// Out-of-range indexes, including a completeCount past the last slot, give null.
		if (index >= 0 && index < this.GetInfoList().Count)
		{
			return this.GetInfoList()[index];
		}
		return null;
	}

	/// <summary>
	/// Claims a finished (Completing) mission once: pays its reward times the MissionReward skill,
	/// marks it Complete, and the strip moves on to the next running mission.
	/// </summary>
	public void MissionComplete(MissionInfo info)
	{
		if (info.MissionState != MissionState.Completing)
		{
			return;
		}
		// Example: a reward of 300 with a MissionReward multiplier of 1.5 pays 450; the product is
		// truncated toward zero.
		int reward = (int)(info.Reward * this.GetMgrSkillEffect(ManagerCardSkill.MissionReward));
		if ((RewardType)info.missionData.rewardType == RewardType.Diamond)
		{
			CurrencyMgr.Instance.AddDiamond(reward);
		}
		else
		{
			CurrencyMgr.Instance.AddCoin(reward);
		}
		info.CompleteMission();
		// completeCount is the index GetCurMission reads, so each claim moves it to the next entry
		// of GetInfoList.
		this.completeCount++;
		this.RefreshMissionTip();
		Send.SendMsg(SendType.MissionChange);
		MessageCenter.Send(MessageName.OnRefreshPanel, UIConst.TopMissionPanel);
	}

	/// <summary>
	/// The tip is the total coin reward waiting in finished, unclaimed missions (TotalReward).
	/// </summary>
	public void RefreshMissionTip()
	{
		// Diamond rewards are left out of this total; it uses the same multiplier as
		// MissionComplete, so the tip matches the coin payout.
		MissionMgr.TotalReward = 0;
		foreach (MissionInfo info in this.GetInfoList())
		{
			if (info.MissionState == MissionState.Completing && (RewardType)info.missionData.rewardType == RewardType.Coin)
			{
				MissionMgr.TotalReward += (int)(info.Reward * this.GetMgrSkillEffect(ManagerCardSkill.MissionReward));
			}
		}
	}

	/// <summary>
	/// The running missions the strip shows: the first maxSelectMission unclaimed ones.
	/// </summary>
	public List<MissionInfo> GetRunList()
	{
		// Completing slots count as running until they are claimed; with maxSelectMission 1 and no
		// unclaimed slot, GetRange(0, 0) returns an empty list.
		List<MissionInfo> list = this.GetInfoList().FindAll((MissionInfo info) => !info.IsComplete());
		return list.GetRange(0, Math.Min(MissionMgr.maxSelectMission, list.Count));
	}

	/// <summary>
	/// How many of the missions are finished and wait to be claimed.
	/// </summary>
	public double GetCurrentNum(List<MissionInfo> list)
	{
		return list.FindAll((MissionInfo info) => info.MissionState == MissionState.Completing).Count;
	}

	/// <summary>
	/// The progress shown for a mission: its value, at most its target.
	/// </summary>
	public double GetCurrentNum(MissionInfo info)
	{
		return Math.Min(info.CurValue, info.TargetValue);
	}

	/// <summary>
	/// The groups the world's mission list shows (GetInfoList with every kind), each once.
	/// </summary>
	public static List<MissionGroup> GetCurGroup(int worldID)
	{
		List<MissionGroup> list = new List<MissionGroup>();
		// Example: world 0 yields groups 0, 0, 1 and keeps [0, 1]; world 1 keeps [1, 0]; world 2
		// keeps [2, 0, 1]. The loops that pass the list position to GetMissionDependUnlockType
		// depend on this order.
		foreach (int id in new int[] { worldID, 3, 4 })
		{
			MissionGroup group = Singleton<MissionMgr>.GetInstance().GetGroup(id);
			if (group != null && !list.Contains(group))
			{
				list.Add(group);
			}
		}
		return list;
	}

	/// <summary>
	/// The RefMission row with this id as mission data; null for an unknown id (-1: none picked).
	/// </summary>
	public static MissionData GetStaticData(int dataID)
	{
		RefMission refMission;
		if (!RefMission.cacheMap.TryGetValue(dataID, out refMission))
		{
			return null;
		}
		// A new MissionData is made on each call, so slots with the same id do not share the
		// object.
		MissionData data = new MissionData();
		data.refMission = refMission;
		return data;
	}

	/// <summary>
	/// A random RefMission row for a fresh slot; RefMission has one pool, so the group kind and the
	/// slot index choose nothing.
	/// </summary>
	public static MissionData GetRandomData(bool isGroupA, int index)
	{
		// Random.Range with int bounds excludes the upper bound, so any row can be picked; the map
		// must hold at least one row.
		List<int> ids = new List<int>(RefMission.cacheMap.Keys);
		return MissionMgr.GetStaticData(ids[UnityEngine.Random.Range(0, ids.Count)]);
	}

	public void ResetAll()
	{
		// Nothing is deleted from PlayerPrefs here, so every slot is rebuilt from its saved state
		// and the listeners are registered once again.
		this.Clear();
		this.Init();
	}

	/// <summary>
	/// True when every slot of an unlocked group is Complete, and also when no group is unlocked.
	/// </summary>
	public bool IsCurMissionAllComplete()
	{
		List<MissionGroup> curGroup = MissionMgr.GetCurGroup(this.curWorldID);
		for (int i = 0; i < curGroup.Count; i++)
		{
			MissionGroup missionGroup = curGroup[i];
			for (int j = 0; j < missionGroup.infoList.Count; j++)
			{
				if (Data.IsUnlock(Data.GetMissionDependUnlockType(i), -1))
				{
					if (!missionGroup.infoList[j].IsComplete())
					{
						return false;
					}
				}
			}
		}
		return true;
	}

	public void CurMissionAllComplete()
	{
		List<MissionGroup> curGroup = MissionMgr.GetCurGroup(this.curWorldID);
		for (int i = 0; i < curGroup.Count; i++)
		{
			MissionGroup missionGroup = curGroup[i];
			for (int j = 0; j < missionGroup.infoList.Count; j++)
			{
				if (Data.IsUnlock(Data.GetMissionDependUnlockType(i), -1))
				{
					if (!missionGroup.infoList[j].IsComplete())
					{
						// Unfinished slots become claimable, not Complete, so each one still has
						// to go through MissionComplete to pay out.
						missionGroup.infoList[j].MissionState = MissionState.Completing;
					}
				}
			}
		}
		this.RefreshMissionTip();
	}

	public string GetTypeDesc(MissionType type)
	{
		if (this.typeDescDic.ContainsKey(type))
		{
			return this.typeDescDic[type];
		}
		return string.Empty;
	}

	public void RefreshMgrSkillEffect()
	{
		List<MissionGroup> curGroup = MissionMgr.GetCurGroup(this.curWorldID);
		this.skillMulDic.Clear();
		for (int i = 0; i < curGroup.Count; i++)
		{
			MissionGroup missionGroup = curGroup[i];
			for (int j = 0; j < missionGroup.infoList.Count; j++)
			{
				if (Data.IsUnlock(Data.GetMissionDependUnlockType(i), 10 - 1))
				{
					// Refreshes only slots that have a skill type, the other half of what
					// MgrCardAssignChange refreshes.
					if (missionGroup.infoList[j].missionData.skillType != ManagerCardSkill.EMPTY)
					{
						missionGroup.infoList[j].RefreshData();
					}
				}
			}
		}
	}

	public float GetMgrSkillEffect(ManagerCardSkill skill)
	{
		if (this.skillMulDic.ContainsKey(skill))
		{
			return this.skillMulDic[skill];
		}
		// A skill with no entry multiplies by 1, leaving rewards unchanged.
		return 1f;
	}

	public string GetRandomMissionIcon(MissionType type)
	{
		string result = string.Empty;
		List<MissionInfo> infoList = this.GetInfoList();
		for (int i = 0; i < infoList.Count; i++)
		{
			// The loop does not stop at a match, so the icon of the last matching slot in
			// GetInfoList is returned; the result is empty when none matches.
			if (infoList[i].missionData.missionType == type)
			{
				result = infoList[i].missionData.missionIcon;
			}
		}
		return result;
	}

	public MissionInfo GetCurMission()
	{
		return this.GetMissionInfo(this.completeCount);
	}

	public BaseDataInfo GetUpgradeTarget(out ManagerCardType type, out MissionInfo missionInfo)
	{
		type = ManagerCardType.EMPTY;
		missionInfo = null;
		// Worlds 0, 1 and 2 each look for a different reward kind (MANAGER, OFFICE_MGR, HOME_MGR)
		// across all groups in dictionary order, not only the current world's groups; the first
		// slot that is neither claimable nor claimed, has rewardType 0 and matches the kind wins.
		// Other worlds, or no match, return null with type EMPTY.
		switch (this.curWorldID)
		{
		case 0:
			foreach (MissionGroup missionGroup in this.groupDic.Values)
			{
				foreach (MissionInfo missionInfo2 in missionGroup.infoList)
				{
					if (!missionInfo2.IsComplete() && missionInfo2.MissionState != MissionState.Completing && missionInfo2.missionData.rewardType == 0)
					{
						if (missionInfo2.missionData.rewardDataType == BaseDataType.MANAGER)
						{
							type = EnumHelper.ToEnum<ManagerCardType>((int)missionInfo2.missionData.rewardDataInfo.dataType);
							missionInfo = missionInfo2;
							return missionInfo2.missionData.rewardDataInfo;
						}
					}
				}
			}
			break;
		case 1:
			foreach (MissionGroup missionGroup2 in this.groupDic.Values)
			{
				foreach (MissionInfo missionInfo3 in missionGroup2.infoList)
				{
					if (!missionInfo3.IsComplete() && missionInfo3.MissionState != MissionState.Completing && missionInfo3.missionData.rewardType == 0)
					{
						if (missionInfo3.missionData.rewardDataType == BaseDataType.OFFICE_MGR)
						{
							type = EnumHelper.ToEnum<ManagerCardType>((int)missionInfo3.missionData.rewardDataInfo.dataType);
							missionInfo = missionInfo3;
							return missionInfo3.missionData.rewardDataInfo;
						}
					}
				}
			}
			break;
		case 2:
			foreach (MissionGroup missionGroup3 in this.groupDic.Values)
			{
				foreach (MissionInfo missionInfo4 in missionGroup3.infoList)
				{
					if (!missionInfo4.IsComplete() && missionInfo4.MissionState != MissionState.Completing && missionInfo4.missionData.rewardType == 0)
					{
						if (missionInfo4.missionData.rewardDataType == BaseDataType.HOME_MGR)
						{
							type = EnumHelper.ToEnum<ManagerCardType>((int)missionInfo4.missionData.rewardDataInfo.dataType);
							missionInfo = missionInfo4;
							return missionInfo4.missionData.rewardDataInfo;
						}
					}
				}
			}
			break;
		default:
			return null;
		}
		return null;
	}

	private Dictionary<int, MissionGroup> groupDic;

	/// <summary>
	/// Caps GetRunList; Init resets it to 1.
	/// </summary>
	public static int maxSelectMission = 1;

	/// <summary>
	/// Coin total of the claimable slots, recomputed from zero by RefreshMissionTip.
	/// </summary>
	public static int TotalReward = 0;

	/// <summary>
	/// Claimed slots in the current world's unlocked groups, used as an index into GetInfoList by
	/// GetCurMission.
	/// </summary>
	public int completeCount;

	public static List<MissionType> randomTypeList;

	private Dictionary<MissionType, string> typeDescDic;

	private Dictionary<MissionType, MissionMethod> methodTypeDic;

	/// <summary>
	/// Per-skill multipliers read by GetMgrSkillEffect; both refresh paths clear it.
	/// </summary>
	private Dictionary<ManagerCardSkill, float> skillMulDic;

	/// <summary>
	/// Chooses which groups GetCurGroup and GetInfoList merge; set by Init and by message 19010.
	/// </summary>
	private int curWorldID;

	private const string MISSION_GUIDE_KEY = "MissionGuide";

	private bool m_missionGuide;
}
