using System.Collections.Generic;
using UnityEngine.UI;

public class OfficeMgr : Singleton<OfficeMgr> {
	/// <summary>
	/// Static, so it is shared by every caller and can be read without going through the singleton
	/// instance.
	/// </summary>
	public static int curWorldID = 1;
	public bool truckSpeedUp;
	private Dictionary<int, OfficeInfo> infoDic;

	/// <summary>
	/// One OfficeInfo per world of RefWorld; a second Init starts again from the saved levels.
	/// </summary>
	public void Init() {
		Clear();
		foreach (RefWorld world in RefWorld.cacheMap.Values) {
			OfficeInfo info = new OfficeInfo();
			info.worldID = world.Index;
			info.InitData();
			infoDic[info.worldID] = info;
		}
		InitMsg();
	}
	public void Clear() {
		ClearMsg();
		infoDic = new Dictionary<int, OfficeInfo>();
		truckSpeedUp = false;
	}
	private void InitMsg() {
		Send.RegisterMsg(SendType.ADUpUse, ADUpUse);
		Send.RegisterMsg(SendType.WorldChange, WorldChange);
		Send.RegisterMsg(SendType.MgrCardAssignChange, MgrCardAssignChange);
		Send.RegisterMsg(SendType.ResearchUnlock, ResearchUnlock);
	}
	private void ClearMsg() {
		Send.UnregisterMsg(SendType.ADUpUse, ADUpUse);
		Send.UnregisterMsg(SendType.WorldChange, WorldChange);
		Send.UnregisterMsg(SendType.MgrCardAssignChange, MgrCardAssignChange);
		Send.UnregisterMsg(SendType.ResearchUnlock, ResearchUnlock);
	}
	/// <summary>
	/// objs[0] is the ADUpInfo whose state changed; the truck one sets truckSpeedUp while in use.
	/// </summary>
	private void ADUpUse(object[] objs) {
		ADUpInfo info = objs.Length > 0 ? objs[0] as ADUpInfo : null;
		if (info != null && info.type == ADUpType.TruckUp)
			truckSpeedUp = info.state == ADUpState.InUse;
	}
	/// <summary>
	/// objs[0] is the new world ID.
	/// </summary>
	private void WorldChange(object[] objs) { curWorldID = (int)objs[0]; }
	private void MgrCardAssignChange(object[] objs) { GetInfo(curWorldID).RefreshMgrSkillEffect(); }
	private void ResearchUnlock(object[] objs) { GetInfo(curWorldID).RefreshResearch(); }
	public OfficeInfo GetInfo(int _index) {
		OfficeInfo info;
		return infoDic.TryGetValue(_index, out info) ? info : null;
	}
	public OfficeData GetData(OfficeDataType type) { return GetInfo(curWorldID).GetData(type); }
	/// <summary>
	/// The office's skills lie in two research areas: the skill's hundreds pick it (1xx factory,
	/// 2xx sand).
	/// </summary>
	public float GetResearchProfit(ResearchSkillType skill) { return ResearchMgr.Instance.GetProfit(curWorldID, (ResearchArea)((int)skill / 100 - 1), skill); }
	/// <summary>
	/// Sells count bricks at the current world's BrickPrice: gain is what they fetch, and the coins
	/// are added.
	/// </summary>
	public void Gain(int count, out double gain) {
		gain = count * GetData(OfficeDataType.BrickPrice).GetValue();
		CurrencyMgr.Instance.AddCoin(gain);
	}
	public bool CanUpgrade() { return GetCanUpgradeData() != null; }
	public OfficeData GetCanUpgradeData() { return GetInfo(curWorldID).GetCanUpgradeData(); }
}
