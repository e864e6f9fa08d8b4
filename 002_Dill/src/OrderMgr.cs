/*
 * Keeps one OrderInfo per world of RefWorld, rebuilt by Init after Clear drops the old orders and
 * handlers. AddOrder messages pass bricks to the named world's order, card changes refresh every
 * order's skill multipliers, and m_Update ticks each order.
 */
using System.Collections.Generic;
using UnityEngine;

public class OrderMgr : Singleton<OrderMgr> {
	private Dictionary<int, OrderInfo> orderDic;
	public static int refreshCost = 200;
	/// <summary>
	/// AddMinute adds this many minutes as seconds: 5 gives 300.
	/// </summary>
	public static int adRewardMin = 5;
	private Dictionary<OrderRarity, List<int>> buildingDic;

	/// <summary>
	/// One order for each world, read back from its keys.
	/// </summary>
	public void Init() {
		Clear();
		// Must be filled before the orders are built, since a world with no saved order rolls one
		// and asks GetBuilding for its building.
		buildingDic = new Dictionary<OrderRarity, List<int>> {
			{ OrderRarity.Normal, new List<int> { 1, 2 } },
			{ OrderRarity.Rarity, new List<int> { 3 } },
			{ OrderRarity.Epic, new List<int> { 4 } }
		};
		foreach (RefWorld world in RefWorld.cacheMap.Values)
			orderDic[world.Index] = new OrderInfo(world.Index);
		InitMsg();
	}
	public void Clear() {
		ClearMsg();
		orderDic = new Dictionary<int, OrderInfo>();
	}
	private void InitMsg() {
		Send.RegisterMsg(SendType.AddOrder, AddOrder);
		Send.RegisterMsg(SendType.MgrCardAssignChange, MgrCardAssignChange);
	}
	private void ClearMsg() {
		Send.UnregisterMsg(SendType.AddOrder, AddOrder);
		Send.UnregisterMsg(SendType.MgrCardAssignChange, MgrCardAssignChange);
	}
	/// <summary>
	/// objs[0]: the world whose order gets bricks, objs[1]: how many.
	/// </summary>
	private void AddOrder(object[] objs) {
		// objs[0] must be a world added in Init.
		GetOrderInfo((int)objs[0]).AddBrick((int)objs[1]);
	}
	private void MgrCardAssignChange(object[] objs) {
		foreach (OrderInfo info in orderDic.Values)
			info.RefreshMgrSkillEffect();
	}
	public OrderInfo GetOrderInfo(int worldID) {
		OrderInfo info;
		return orderDic.TryGetValue(worldID, out info) ? info : null;
	}
	public void SaveData() {
		foreach (OrderInfo info in orderDic.Values)
			info.SaveData();
	}
	public void m_Update() {
		foreach (OrderInfo info in orderDic.Values)
			info.m_Update();
	}
	public static string GetColorStr(OrderRarity rarity) {
		switch (rarity) {
			case OrderRarity.Rarity: return "#3FA9F5";
			case OrderRarity.Epic: return "#B45CFF";
			default: return "#FFFFFF";
		}
	}
	public int GetBuilding(OrderRarity rarity) {
		List<int> list = buildingDic[rarity];
		// The upper bound is exclusive, so Normal picks 1 or 2 with equal odds.
		return list[Random.Range(0, list.Count)];
	}
}
