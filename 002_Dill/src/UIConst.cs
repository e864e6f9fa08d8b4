/// <summary>
/// Names of the UI panels, as OnRefreshPanel messages name them.
/// </summary>
public static class UIConst
{
	public const string TopMissionPanel = "TopMissionPanel";
}
