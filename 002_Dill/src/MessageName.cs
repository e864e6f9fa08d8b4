/// <summary>
/// MessageCenter's message names; each is the SendType of the same meaning.
/// </summary>
public enum MessageName
{
	OnMissionComplete = (int)SendType.MissionComplete,
	OnRefreshPanel = (int)SendType.RefreshPanel,
	OnHideMissionGuide = (int)SendType.HideMissionGuide,
	OnGuideBegin = (int)SendType.GuideBegin
}
