using System.Collections.Generic;
using UnityEngine.UI;

public class OrderMgr : Singleton<OrderMgr> {
	private Dictionary<int, OrderInfo> orderDic;
	/// <summary>
	/// These are static, so a single value is shared by all OrderMgr users rather than held per
	/// instance.
	/// </summary>
	public static int refreshCost;
	public static int adRewardMin;
	private Dictionary<OrderRarity, List<int>> buildingDic;

	public void Init() { }
	public void Clear() { }
	private void InitMsg() { }
	private void ClearMsg() { }
	private void AddOrder(object[] objs) { }
	private void MgrCardAssignChange(object[] objs) { }
	public OrderInfo GetOrderInfo(int worldID) { return null; }
	public void SaveData() { }
	public void m_Update() { }
	public static string GetColorStr(OrderRarity rarity) { return null; }
	public int GetBuilding(OrderRarity rarity) { return 0; }
}
