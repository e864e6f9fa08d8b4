using System.Collections.Generic;
using UnityEngine.UI;

public class OfficeMgr : Singleton<OfficeMgr> {
	/// <summary>
	/// Static, so it is shared by every caller and can be read without going through the singleton
	/// instance.
	/// </summary>
	public static int curWorldID;
	public bool truckSpeedUp;
	private Dictionary<int, OfficeInfo> infoDic;

	public void Init() { }
	public void Clear() { }
	private void InitMsg() { }
	private void ClearMsg() { }
	private void ADUpUse(object[] objs) { }
	private void WorldChange(object[] objs) { }
	private void MgrCardAssignChange(object[] objs) { }
	private void ResearchUnlock(object[] objs) { }
	public OfficeInfo GetInfo(int _index) { return null; }
	public OfficeData GetData(OfficeDataType type) { return null; }
	public float GetResearchProfit(ResearchSkillType skill) { return 0; }
	public void Gain(int count, out double gain) { gain = 0; }
	public bool CanUpgrade() { return false; }
	public OfficeData GetCanUpgradeData() { return null; }
}
