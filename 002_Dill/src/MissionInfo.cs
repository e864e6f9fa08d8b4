/*
 * Holds one mission slot and saves each field to PlayerPrefs as soon as it is set, keyed by the
 * owning group's type and the slot index. Init attaches the group, then InitData either reloads a
 * saved slot or draws random mission data when no data id was saved. AddValue raises progress and
 * moves the slot from NotComplete to Completing once the target is met. CompleteMission later
 * marks it Complete and broadcasts message 19009. The group must be set before any property setter
 * runs, because every setter reads it to build its key.
 */
using System;
using UnityEngine;

public class MissionInfo
{
	public int DataID
	{
		get
		{
			return this.m_dataID;
		}
		private set
		{
			this.m_dataID = value;
			// Reloads the static row for the id; an id with no RefMission row, such as the -1
			// default, leaves missionData null, so GetDesc and anything reading missionData need a
			// valid id.
			this.missionData = MissionMgr.GetStaticData(value);
			PlayerPrefs.SetInt(string.Format(MISSION_DATA_ID_KEY, this.isGlobalMission ? MissionType.EMPTY : this.group.Type, this.MissionIndex), value);
		}
	}

	public double CurValue
	{
		get
		{
			return this.m_curValue;
		}
		set
		{
			this.m_curValue = value;
			// Saved as a float, so a reload reads back a rounded value even though the in-memory
			// field is a double.
			PlayerPrefs.SetFloat(string.Format(MISSION_CUR_KEY, this.isGlobalMission ? MissionType.EMPTY : this.group.Type, this.MissionIndex), (float)value);
		}
	}

	public double TargetValue
	{
		get
		{
			return this.m_targetValue;
		}
		private set
		{
			this.m_targetValue = value;
			PlayerPrefs.SetFloat(string.Format(MISSION_TARGET_KEY, this.isGlobalMission ? MissionType.EMPTY : this.group.Type, this.MissionIndex), (float)value);
		}
	}

	public int Reward
	{
		get
		{
			return this.m_reward;
		}
		private set
		{
			this.m_reward = value;
			PlayerPrefs.SetInt(string.Format(MISSION_REWARD_KEY, this.isGlobalMission ? MissionType.EMPTY : this.group.Type, this.MissionIndex), value);
		}
	}

	public MissionType MissionType
	{
		get
		{
			return this.m_type;
		}
		private set
		{
			this.m_type = value;
			PlayerPrefs.SetInt(string.Format(MISSION_TYPE_KEY, this.isGlobalMission ? MissionType.EMPTY : this.group.Type, this.MissionIndex), (int)value);
		}
	}

	public MissionState MissionState
	{
		get
		{
			return this.m_missionState;
		}
		set
		{
			this.m_missionState = value;
			PlayerPrefs.SetInt(string.Format(MISSION_STATE_KEY, this.isGlobalMission ? MissionType.EMPTY : this.group.Type, this.MissionIndex), (int)value);
		}
	}

	/// <summary>
	/// Joins the slot to its group, whose type keys the slot's saved state, then loads it.
	/// </summary>
	public void Init(MissionGroup _group)
	{
		this.group = _group;
		this.InitData();
	}

	private void InitData()
	{
		// Assigning through DataID writes the value straight back, so a missing key is saved as -1
		// before the random pick below replaces it with a real id.
		this.DataID = PlayerPrefs.GetInt(string.Format("{0}_MissionDataID_{1}", this.isGlobalMission ? MissionType.EMPTY : this.group.Type, this.MissionIndex), -1);
		if (this.DataID < 0)
		{
			MissionData randomData = MissionMgr.GetRandomData((this.isGlobalMission ? MissionType.EMPTY : this.group.Type) == MissionType.A, this.MissionIndex);
			this.SetData(randomData);
		}
		else
		{
			// A saved slot takes its target, reward and type from PlayerPrefs rather than from
			// missionData, so values set by SetData(type, target, reward) survive a reload; the
			// defaults are 300 for reward and 1 for type.
			this.TargetValue = (double)PlayerPrefs.GetFloat(string.Format("{0}_MissionTarget_{1}", this.isGlobalMission ? MissionType.EMPTY : this.group.Type, this.MissionIndex), 0f);
			this.Reward = PlayerPrefs.GetInt(string.Format("{0}_MissionReward_{1}", this.isGlobalMission ? MissionType.EMPTY : this.group.Type, this.MissionIndex), 300);
			this.MissionType = (MissionType)PlayerPrefs.GetInt(string.Format("{0}_MissionType_{1}", this.isGlobalMission ? MissionType.EMPTY : this.group.Type, this.MissionIndex), 1);
		}
		// State and progress are read on both paths, so a newly drawn mission starts with whatever
		// state and value were saved under this slot's keys.
		this.MissionState = (MissionState)PlayerPrefs.GetInt(string.Format("{0}_CurMissiongState_{1}", this.isGlobalMission ? MissionType.EMPTY : this.group.Type, this.MissionIndex), 0);
		this.CurValue = (double)PlayerPrefs.GetFloat(string.Format("{0}_MissionCur_{1}", this.isGlobalMission ? MissionType.EMPTY : this.group.Type, this.MissionIndex), 0f);
		// Catches a slot whose saved value already meets its target, e.g. value 120 against target
		// 100, and makes it claimable on load.
		if (this.MissionState == MissionState.NotComplete && this.CanComplete())
		{
			this.MissionState = MissionState.Completing;
		}
	}

	/// <summary>
	/// Overrides type, target and reward without touching DataID, so missionData and the
	/// description still come from the current row.
	/// </summary>
	public void SetData(MissionType _type, double _target, int _reward)
	{
		this.MissionType = _type;
		this.TargetValue = _target;
		this.Reward = _reward;
	}

	public void SetData(MissionData data)
	{
		this.DataID = data.DataUID;
		this.MissionType = data.missionType;
		this.TargetValue = data.targetValue;
		this.Reward = data.reward;
	}

	/// <summary>
	/// Unlike InitData, a saved slot here resets target and reward to the row's values, which drops
	/// any SetData override; progress and state are left as they are, and the random branch tests
	/// the slot's own MissionType, not the group type.
	/// </summary>
	public void RefreshData()
	{
		this.DataID = PlayerPrefs.GetInt(string.Format("{0}_MissionDataID_{1}", this.isGlobalMission ? MissionType.EMPTY : this.group.Type, this.MissionIndex), -1);
		if (this.DataID < 0)
		{
			MissionData randomData = MissionMgr.GetRandomData(this.MissionType == MissionType.A, this.MissionIndex);
			this.SetData(randomData);
		}
		else
		{
			this.TargetValue = this.missionData.targetValue;
			this.Reward = this.missionData.reward;
		}
	}

	public void AddValue(double value)
	{
		// Each of the first three entries of MissionMgr's info list also reports to HHGM before
		// the value is added.
		if (Singleton<MissionMgr>.GetInstance().GetMissionInfo(0) == this)
		{
			GlobalSingleton<HHGM>.GetInstance().AddMissionA();
		}
		if (Singleton<MissionMgr>.GetInstance().GetMissionInfo(1) == this)
		{
			GlobalSingleton<HHGM>.GetInstance().AddMissionB();
		}
		if (Singleton<MissionMgr>.GetInstance().GetMissionInfo(2) == this)
		{
			GlobalSingleton<HHGM>.GetInstance().AddMissionC();
		}	
		// The setter saves the new total at once; because of the NotComplete check, a slot already
		// Completing or Complete only accumulates.
		this.CurValue += value;
		if (this.MissionState == MissionState.NotComplete && this.CanComplete())
		{
			this.MissionState = MissionState.Completing;
			Singleton<MissionMgr>.GetInstance().RefreshMissionTip();
		}
	}

	public bool CanComplete()
	{
		return this.CurValue >= this.TargetValue;
	}

	/// <summary>
	/// Does not check the state itself; MissionMgr.MissionComplete calls it only for a Completing
	/// slot, after paying the reward.
	/// </summary>
	public void CompleteMission()
	{
		if (Singleton<MissionMgr>.GetInstance().GetMissionInfo(0) == this)
		{
			GlobalSingleton<HHGM>.GetInstance().UpMissionA();
		}
		if (Singleton<MissionMgr>.GetInstance().GetMissionInfo(1) == this)
		{
			GlobalSingleton<HHGM>.GetInstance().UpMissionB();
		}
		if (Singleton<MissionMgr>.GetInstance().GetMissionInfo(2) == this)
		{
			GlobalSingleton<HHGM>.GetInstance().UpMissionC();
		}
		this.MissionState = MissionState.Complete;
		Singleton<MgrAction>.GetInstance().Dispatch(19009, new object[]
		{
			this
		});
	}

	/// <summary>
	/// The mission's description, '#' standing for its target.
	/// </summary>
	public string GetDesc()
	{
		// For example, a Desc of "Earn # coins" with target 500 gives "Earn 500 coins"; the number
		// uses the current culture's double formatting.
		return this.missionData.refMission.Desc.Replace("#", this.TargetValue.ToString());
	}

	/// <summary>
	/// Only the data id key is deleted, so InitData draws a new row and saves a fresh target,
	/// reward and type, while state and progress are read back from their saved keys.
	/// </summary>
	public void ResetAll()
	{
		PlayerPrefs.DeleteKey(string.Format("{0}_MissionDataID_{1}", this.isGlobalMission ? MissionType.EMPTY : this.group.Type, this.MissionIndex));
		this.InitData();
	}

	public bool IsComplete()
	{
		return this.MissionState == MissionState.Complete;
	}

	/// <summary>
	/// Slot number within its group, 0 to 9 as set by MissionMgr.InitList, and the second part of
	/// every key.
	/// </summary>
	public int MissionIndex;

	/// <summary>
	/// InitData, RefreshData and ResetAll spell these formats as literals, so a key change has to
	/// be made in both places.
	/// </summary>
	private const string MISSION_DATA_ID_KEY = "{0}_MissionDataID_{1}";

	private int m_dataID;

	private const string MISSION_CUR_KEY = "{0}_MissionCur_{1}";

	private double m_curValue;

	private const string MISSION_TARGET_KEY = "{0}_MissionTarget_{1}";

	private double m_targetValue;

	private const string MISSION_REWARD_KEY = "{0}_MissionReward_{1}";

	private int m_reward;

	private const string MISSION_TYPE_KEY = "{0}_MissionType_{1}";

	private MissionType m_type;

	private const string MISSION_STATE_KEY = "{0}_CurMissiongState_{1}";

	private MissionState m_missionState;

	public MissionData missionData;

	/// <summary>
	/// When true, keys use MissionType.EMPTY in place of the group type.
	/// </summary>
	private bool isGlobalMission;

	private MissionGroup group;
}
