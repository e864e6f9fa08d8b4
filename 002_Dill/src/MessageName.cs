/// <summary>
/// MessageCenter's message names; each is the SendType of the same meaning.
/// </summary>
public enum MessageName
{
	OnMissionComplete = (int)SendType.MissionComplete,
	OnRefreshPanel = (int)SendType.RefreshPanel,
	OnHideMissionGuide = (int)SendType.HideMissionGuide,
	OnGuideBegin = (int)SendType.GuideBegin,
	OnChangeWorld = (int)SendType.WorldChange,
	OnRefreshOrder = (int)SendType.OrderStateChange,
	OnAcceptOrder = (int)SendType.AcceptOrder,
	OnRefreshBuildArea = (int)SendType.RefreshBuilding,
	OnCoinChange = (int)SendType.GoldChange,
	ShowFlyCoin = (int)SendType.FlyReward,
	RefreshIncomeMsg = (int)SendType.OfficeUpgrade
}
