/// <summary>
/// Window prefab paths under Resources/, as passed to UIManager.Open.
/// </summary>
public static class Path
{
	public const string SettingWindow = "UI/SettingWindow";

	public const string PauseWindow = "UI/PauseWindow";

	public const string AchievementWindow = "UI/AchievementWindow";

	public const string MachineUpgradeWindow = "UI/MachineUpgradeWindow";

	public const string SandUpgradeWindow = "UI/SandUpgradeWindow";

	public const string OfficeUpgradeWindow = "UI/OfficeUpgradeWindow";

	public const string AutoAreaUpgradeWindow = "UI/AutoAreaUpgradeWindow";

	public const string MissionWindow = "UI/MissionWindow";
	public const string ADUpWindow = "UI/ADUpWindow";

	public const string ADRewardResultWindow = "UI/ADRewardResultWindow";

	public const string DoubleRVWindow = "UI/DoubleRVWindow";

	public const string InterADWindow = "UI/InterADWindow";
	public const string ChestWindow = "UI/ChestWindow";
	/// <summary>
	/// No research window class is in the build: the research card view is the window.
	/// </summary>
	public const string ResearchWindow = "UI/ResearchInfoView";

	public const string ShopWindow = "UI/ShopWindow";
	public const string NoAdWindow = "UI/NoAdWindow";
	public const string NoAdPlusWindow = "UI/NoAdPlusWindow";
	public const string IAPWaitWindow = "UI/IAPWaitWindow";
	public const string OrderWindow = "UI/OrderWindow";
	public const string BattleWindow = "UI/BattleWindow";
	/// <summary>
	/// The managers button opens the machine area's upgrade window; its Managers tab holds the cards.
	/// </summary>
	public const string EasyUpgradeWindow = MachineUpgradeWindow;
}
