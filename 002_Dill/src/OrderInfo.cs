using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OrderInfo {
	public int worldID;

	/// <summary>
	/// Each key is a composite format string, and its {0} placeholder must be filled in before use.
	/// Keep every suffix distinct so that no two fields share a key.
	/// </summary>
	private const string ORDER_CUR_BRICK_KEY = "{0}_OrderCurBrick";
	private int m_curBrick;
	public int CurBrick {
		get { return 0; } set {}
	}
	private const string ORDER_RARITY_KEY = "{0}_OrderRarity";
	private OrderRarity m_rarity;
	public OrderRarity Rarity {
		get { return default(OrderRarity); } set {}
	}
	private const string ORDER_TARGET_KEY = "{0}_OrderTarget";
	private int m_target;
	public int Target {
		get { return 0; } set {}
	}
	private const string ORDER_TARGET_TIME_KEY = "{0}_OrderTargetTime";
	private int m_targetTime;
	public int TargetTime {
		get { return 0; } set {}
	}
	private const string ORDER_TARGET_REWARD_KEY = "{0}_OrderTargetReward";
	private int m_targetReward;
	public int TargetReward {
		get { return 0; } set {}
	}
	private const string ORDER_REMAIN_TIME_KEY = "{0}_OrderRemainTime";
	private int m_remainTime;
	public int RemainTime {
		get { return 0; } set {}
	}
	private const string ORDER_STATE_KEY = "{0}_OrderState";
	private OrderState m_state;
	public OrderState State {
		get { return default(OrderState); } set {}
	}
	private const string ORDER_BUILDING_ID_KEY = "{0}_OrderBuildingID";
	private int m_OrderBuildingID;
	public int OrderBuildingID {
		get { return 0; } set {}
	}
	private int refreshTime;
	public Dictionary<ManagerCardSkill, float> skillMulDic;
	private Dictionary<OrderRarity, int> rarityProbDic;
	 
	private float curTime;
	private float checkTime;

	public void m_Update() { }
	private void Refresh() { }
	public void AddBrick(int count) { }
	public void GetReward() { }
	public void DiamondRandom() { }
	public void AddMinute() { }
	public void CompleteOrder() { }
	public void RandomOrder() { }
	private OrderRarity RandomRarity() { return default(OrderRarity); }
	private void CheckTime() { }
	public void SaveData() { }
	public void AcceptOrder(int buildingID) { }
	public float GetProgress() { return 0; }
	public float GetTimeProgress() { return 0; }
	public void RefreshMgrSkillEffect() { }
	public float GetMgrSkillEffect(ManagerCardSkill skill) { return 0; }
}
