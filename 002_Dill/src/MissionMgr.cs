using System;
using System.Collections.Generic;
using UnityEngine;

public partial class MissionMgr : Singleton<MissionMgr>
{
	/// <summary>
	/// The setter writes straight to PlayerPrefs, so every assignment, including the one in Init,
	/// is saved.
	/// </summary>
	public bool MissionGuide
	{
		get
		{
			return this.m_missionGuide;
		}
		set
		{
			this.m_missionGuide = value;
			PlayerPrefs.SetInt("MissionGuide", this.m_missionGuide ? 1 : 0);
		}
	}


	/// <summary>
	/// InitList must run first: InitCurMission and the handlers walk the groups it builds.
	/// </summary>
	public void Init()
	{
		this.InitList();
		this.InitCurMission();
		this.InitMsg();
		MissionMgr.maxSelectMission = 1;
		MissionMgr.TotalReward = 0;
		this.MissionGuide = (PlayerPrefs.GetInt("MissionGuide", 0) == 1);
	}

	public void Clear()
	{
		this.ClearMsg();
	}

	private void InitList()
	{
		// Three groups, world ids 0 to 2, with ten missions each (indexes 0 to 9).
		this.groupDic = new Dictionary<int, MissionGroup>();
		this.typeDescDic = new Dictionary<MissionType, string>();
		for (int i = 0; i <= 2; i++)
		{
			MissionGroup missionGroup = new MissionGroup();
			missionGroup.worldID = i;
			for (int j = 1; j <= 10; j++)
			{
				MissionInfo missionInfo = new MissionInfo();
				missionInfo.MissionIndex = j - 1;
				missionInfo.Init(missionGroup);
				missionGroup.infoList.Add(missionInfo);
				// Only the first mission of each type fills the description and method tables;
				// later duplicates are skipped.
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
		// World ids 3 and 4 are aliases for the groups of worlds 0 and 1; any other unknown id
		// gives null.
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
		// completeCount counts finished missions in unlocked groups only and is used by
		// GetCurMission as an index into GetInfoList.
		this.completeCount = 0;
		List<MissionGroup> list = MissionMgr.GetCurGroup(this.curWorldID);
		for (int i = 0; i < list.Count; i++)
		{
			MissionGroup missionGroup = list[i];
			for (int j = 0; j < missionGroup.infoList.Count; j++)
			{
				// The unlock check uses the group index i, so a locked group is skipped as a
				// whole.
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
		MgrAction.GetInstance().AddMsgListener(19007, new HandlerMessage(this.MissionValueAdd));
		MgrAction.GetInstance().AddMsgListener(19003, new HandlerMessage(this.MgrCardAssignChange));
		MgrAction.GetInstance().AddMsgListener(19010, new HandlerMessage(this.WorldChange));
	}

	private void ClearMsg()
	{
		MgrAction.GetInstance().RemoveMsgListener(19007, new HandlerMessage(this.MissionValueAdd));
		MgrAction.GetInstance().RemoveMsgListener(19003, new HandlerMessage(this.MgrCardAssignChange));
		MgrAction.GetInstance().RemoveMsgListener(19010, new HandlerMessage(this.WorldChange));
	}

	private void MissionValueAdd(object[] objs)
	{
		// The payload must be exactly a MissionMethod and an int; anything else is ignored.
		if (objs == null || objs.Length != 2)
		{
			return;
		}
		MissionMethod type = (MissionMethod)objs[0];
		int value = (int)objs[1];
		List<MissionGroup> curGroup = MissionMgr.GetCurGroup(this.curWorldID);
		for (int i = 0; i < curGroup.Count; i++)
		{
			MissionGroup missionGroup = curGroup[i];
			for (int j = 0; j < missionGroup.infoList.Count; j++)
			{
				if (Data.IsUnlock(Data.GetMissionDependUnlockType(i), -1))
				{
					if (missionGroup.infoList[j].missionData.method == type)
					{
						// Every unlocked mission with a matching method gets the value, so one
						// event can advance several missions.
						missionGroup.infoList[j].AddValue((double)value);
					}
				}
			}
		}
	}

	private void MgrCardAssignChange(object[] objs)
	{
		List<MissionGroup> curGroup = MissionMgr.GetCurGroup(this.curWorldID);
		this.skillMulDic.Clear();
		for (int i = 0; i < curGroup.Count; i++)
		{
			MissionGroup missionGroup = curGroup[i];
			for (int j = 0; j < missionGroup.infoList.Count; j++)
			{
				if (Data.IsUnlock(Data.GetMissionDependUnlockType(i), -1))
				{
					// Only missions with no manager skill are refreshed here;
					// RefreshMgrSkillEffect handles the others.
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
		// Switching worlds recounts completions for the new world.
		this.curWorldID = (int)objs[0];
		this.InitCurMission();
	}

	public List<MissionInfo> GetInfoList()
	{
		// The list is the current world plus the world 3 and 4 aliases, chosen by DHG.missionType;
		// for any other kind it is null.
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
			if (group2 != null)
			{
				list.AddRange(group2.infoList);
			}
			if (group3 != null)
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
			if (group2 != null)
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
			if (group3 != null)
			{
				list.AddRange(group3.infoList);
			}
		}
		return list;
	}

	public MissionInfo GetMissionInfo(int index)
	{
		// GetInfoList builds a new list on each call, so this builds it twice.
		if (index >= 0 && index < this.GetInfoList().Count)
		{
			return this.GetInfoList()[index];
		}
		return null;
	}

	public void MissionComplete(MissionInfo info)
	{
	}

	public void RefreshMissionTip()
	{
		
	}

	public void ResetAll()
	{
		this.Clear();
		this.Init();
	}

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
						// Unfinished missions are set to Completing, not Complete, so each still
						// goes through its claim.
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
		return 1f;
	}

	public string GetRandomMissionIcon(MissionType type)
	{
		string result = string.Empty;
		List<MissionInfo> infoList = this.GetInfoList();
		for (int i = 0; i < infoList.Count; i++)
		{
			// The last match wins, so the icon comes from the final mission of that type in the
			// list.
			if (infoList[i].missionData.missionType == type)
			{
				result = infoList[i].missionData.missionIcon;
			}
		}
		return result;
	}

	public MissionInfo GetCurMission()
	{
		// With every mission in the list finished, completeCount is past the end and this returns
		// null.
		return this.GetMissionInfo(this.completeCount);
	}

	/// <summary>
	/// Finds the first unfinished, unclaimed mission whose reward is a manager card for the current
	/// world's kind; type is EMPTY and the result null when none is found.
	/// </summary>
	public BaseDataInfo GetUpgradeTarget(out ManagerCardType type, out MissionInfo missionInfo)
	{
		type = ManagerCardType.EMPTY;
		missionInfo = null;
		switch (this.curWorldID)
		{
		case 0:
			// All groups are scanned, not only the current world's.
			foreach (MissionGroup missionGroup in this.groupDic.Values)
			{
				foreach (MissionInfo missionInfo2 in missionGroup.infoList)
				{
					if (!missionInfo2.IsComplete() && missionInfo2.MissionState != MissionState.Completing && missionInfo2.missionData.rewardType == 0)
					{
						if (missionInfo2.missionData.rewardDataType == BaseDataType.MANAGER)
						{
							type = EnumHelper.ToEnum<ManagerCardType>((int)missionInfo2.missionData.rewardDataInfo.dataType);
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

	public static int maxSelectMission = 1;

	public static int TotalReward = 0;

	public int completeCount;

	public static List<MissionType> randomTypeList;

	private Dictionary<MissionType, string> typeDescDic;

	private Dictionary<MissionType, MissionMethod> methodTypeDic;

	private Dictionary<ManagerCardSkill, float> skillMulDic;

	private int curWorldID;

	private const string MISSION_GUIDE_KEY = "MissionGuide";

	private bool m_missionGuide;
}
