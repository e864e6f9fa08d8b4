using System.Collections.Generic;
using UnityEngine;

public class OrderInfo {
	public int worldID;

	/// <summary>
	/// Each key is a composite format string, and its {0} placeholder must be filled in before use.
	/// Keep every suffix distinct so that no two fields share a key.
	/// </summary>
	private const string ORDER_CUR_BRICK_KEY = "{0}_OrderCurBrick";
	private int m_curBrick;
	public int CurBrick {
		get { return m_curBrick; } set { m_curBrick = value; PlayerPrefs.SetInt(string.Format(ORDER_CUR_BRICK_KEY, worldID), value); }
	}
	private const string ORDER_RARITY_KEY = "{0}_OrderRarity";
	private OrderRarity m_rarity;
	public OrderRarity Rarity {
		get { return m_rarity; } set { m_rarity = value; PlayerPrefs.SetInt(string.Format(ORDER_RARITY_KEY, worldID), (int)value); }
	}
	private const string ORDER_TARGET_KEY = "{0}_OrderTarget";
	private int m_target;
	public int Target {
		get { return m_target; } set { m_target = value; PlayerPrefs.SetInt(string.Format(ORDER_TARGET_KEY, worldID), value); }
	}
	private const string ORDER_TARGET_TIME_KEY = "{0}_OrderTargetTime";
	private int m_targetTime;
	public int TargetTime {
		get { return m_targetTime; } set { m_targetTime = value; PlayerPrefs.SetInt(string.Format(ORDER_TARGET_TIME_KEY, worldID), value); }
	}
	private const string ORDER_TARGET_REWARD_KEY = "{0}_OrderTargetReward";
	private int m_targetReward;
	public int TargetReward {
		get { return m_targetReward; } set { m_targetReward = value; PlayerPrefs.SetInt(string.Format(ORDER_TARGET_REWARD_KEY, worldID), value); }
	}
	private const string ORDER_REMAIN_TIME_KEY = "{0}_OrderRemainTime";
	private int m_remainTime;
	public int RemainTime {
		get { return m_remainTime; } set { m_remainTime = value; PlayerPrefs.SetInt(string.Format(ORDER_REMAIN_TIME_KEY, worldID), value); }
	}
	private const string ORDER_STATE_KEY = "{0}_OrderState";
	private OrderState m_state;
	public OrderState State {
		get { return m_state; } set { m_state = value; PlayerPrefs.SetInt(string.Format(ORDER_STATE_KEY, worldID), (int)value); }
	}
	private const string ORDER_BUILDING_ID_KEY = "{0}_OrderBuildingID";
	private int m_OrderBuildingID;
	public int OrderBuildingID {
		get { return m_OrderBuildingID; } set { m_OrderBuildingID = value; PlayerPrefs.SetInt(string.Format(ORDER_BUILDING_ID_KEY, worldID), value); }
	}
	private int refreshTime;
	public Dictionary<ManagerCardSkill, float> skillMulDic;
	private Dictionary<OrderRarity, int> rarityProbDic;
	 
	private float curTime;
	private float checkTime;

	/// <summary>
	/// The names the building view reads: the time state from State (0 running or waiting,
	/// TIME_OUT run out, TIME_MAX done), the rarity as its kind, the reward, the world as its index.
	/// </summary>
	public int timeType { get { return State == OrderState.Done ? Consts.TIME_MAX : State == OrderState.OutTime ? Consts.TIME_OUT : 0; } }
	public int timeSet;
	public int kind { get { return (int)Rarity; } }
	public int reward { get { return TargetReward; } }
	public int index { get { return worldID; } }
	public bool fillEmptyLed;
	public BuildingArea target;

	/// <summary>
	/// A world's order, read back from its keys; a world with none saved rolls one.
	/// </summary>
	public OrderInfo(int _worldID) {
		worldID = _worldID;
		rarityProbDic = new Dictionary<OrderRarity, int> { { OrderRarity.Normal, 70 }, { OrderRarity.Rarity, 25 }, { OrderRarity.Epic, 5 } };
		RefreshMgrSkillEffect();
		Refresh();
	}

	/// <summary>
	/// While the order runs its remaining time falls by a second each second.
	/// </summary>
	public void m_Update() {
		if (State != OrderState.Doing)
			return;
		curTime += Time.deltaTime;
		if (curTime >= 1f) {
			curTime -= 1f;
			RemainTime--;
			CheckTime();
		}
	}

	private void Refresh() {
		m_curBrick = PlayerPrefs.GetInt(string.Format(ORDER_CUR_BRICK_KEY, worldID), 0);
		m_rarity = (OrderRarity)PlayerPrefs.GetInt(string.Format(ORDER_RARITY_KEY, worldID), 0);
		m_target = PlayerPrefs.GetInt(string.Format(ORDER_TARGET_KEY, worldID), 0);
		m_targetTime = PlayerPrefs.GetInt(string.Format(ORDER_TARGET_TIME_KEY, worldID), 0);
		m_targetReward = PlayerPrefs.GetInt(string.Format(ORDER_TARGET_REWARD_KEY, worldID), 0);
		m_remainTime = PlayerPrefs.GetInt(string.Format(ORDER_REMAIN_TIME_KEY, worldID), 0);
		m_state = (OrderState)PlayerPrefs.GetInt(string.Format(ORDER_STATE_KEY, worldID), 0);
		m_OrderBuildingID = PlayerPrefs.GetInt(string.Format(ORDER_BUILDING_ID_KEY, worldID), 0);
		if (State == OrderState.None)
			RandomOrder();
	}

	/// <summary>
	/// Bricks delivered to the running order; reaching the target completes it.
	/// </summary>
	public void AddBrick(int count) {
		if (State != OrderState.Doing)
			return;
		CurBrick += count;
		BuildingMgr.Instance.AddStep(worldID, OrderBuildingID, count);
		Send.SendMsg(SendType.OrderStateChange, worldID);
		if (CurBrick >= Target)
			CompleteOrder();
	}

	/// <summary>
	/// The reward, raised by the OrderReward skill, goes to the world's coins.
	/// </summary>
	public void GetReward() {
		CurrencyMgr.Instance.AddCoin(TargetReward * GetMgrSkillEffect(ManagerCardSkill.OrderReward));
	}

	public void DiamondRandom() { }

	public void AddMinute() {
		RemainTime += OrderMgr.adRewardMin * 60;
	}

	public void CompleteOrder() {
		State = OrderState.Done;
		GetReward();
		Send.SendMsg(SendType.OrderComplete, worldID, TargetReward);
		Send.SendMsg(SendType.OrderCancel, worldID);
		RandomOrder();
	}

	/// <summary>
	/// A new order waits for the player: its rarity, building, bricks, time and reward.
	/// </summary>
	public void RandomOrder() {
		Rarity = RandomRarity();
		OrderBuildingID = OrderMgr.Instance.GetBuilding(Rarity);
		Target = 10 * (int)Rarity;
		TargetTime = (int)(120 * (int)Rarity * GetMgrSkillEffect(ManagerCardSkill.OrderExtension));
		TargetReward = 100 * (int)Rarity * (int)Rarity;
		RemainTime = TargetTime;
		CurBrick = 0;
		State = OrderState.Idle;
		Send.SendMsg(SendType.OrderStateChange, worldID);
	}

	/// <summary>
	/// The EpicOrder skill raises the odds of an epic order.
	/// </summary>
	private OrderRarity RandomRarity() {
		float epic = GetMgrSkillEffect(ManagerCardSkill.EpicOrder);
		System.Func<KeyValuePair<OrderRarity, int>, int> weight = pair => (int)(pair.Value * (pair.Key == OrderRarity.Epic ? epic : 1f));
		int total = 0;
		foreach (KeyValuePair<OrderRarity, int> pair in rarityProbDic)
			total += weight(pair);
		int roll = Random.Range(0, total);
		foreach (KeyValuePair<OrderRarity, int> pair in rarityProbDic) {
			roll -= weight(pair);
			if (roll < 0)
				return pair.Key;
		}
		return OrderRarity.Normal;
	}

	/// <summary>
	/// Out of time before the target: the order ends without reward and a new one comes.
	/// </summary>
	private void CheckTime() {
		if (RemainTime > 0)
			return;
		State = OrderState.OutTime;
		Send.SendMsg(SendType.OrderOutTime, worldID);
		Send.SendMsg(SendType.OrderCancel, worldID);
		RandomOrder();
	}

	/// <summary>
	/// Nothing left to do: each setter saves its value at once.
	/// </summary>
	public void SaveData() { }

	/// <summary>
	/// The player takes the order: it runs, and the forklifts deliver to its building.
	/// </summary>
	public void AcceptOrder(int buildingID) {
		OrderBuildingID = buildingID;
		CurBrick = 0;
		RemainTime = TargetTime;
		curTime = 0f;
		State = OrderState.Doing;
		Send.SendMsg(SendType.AcceptOrder, worldID);
		Send.SendMsg(SendType.OrderStateChange, worldID);
	}

	public float GetProgress() { return Target > 0 ? (float)CurBrick / Target : 0f; }
	public float GetTimeProgress() { return TargetTime > 0 ? (float)RemainTime / TargetTime : 0f; }

	/// <summary>
	/// The cards of every type assigned in this world that carry an order skill.
	/// </summary>
	public void RefreshMgrSkillEffect() {
		skillMulDic = new Dictionary<ManagerCardSkill, float>();
		foreach (ManagerCardSkill skill in new[] { ManagerCardSkill.OrderReward, ManagerCardSkill.OrderExtension, ManagerCardSkill.EpicOrder }) {
			float mul = 1f;
			foreach (ManagerCardType type in new[] { ManagerCardType.Sand, ManagerCardType.Office, ManagerCardType.Machine, ManagerCardType.AutoArea })
				mul *= BaseAreaInfo.GetSkillEffect(type, skill);
			skillMulDic[skill] = mul;
		}
	}

	public float GetMgrSkillEffect(ManagerCardSkill skill) {
		float mul;
		return skillMulDic != null && skillMulDic.TryGetValue(skill, out mul) ? mul : 1f;
	}
}
