/// <summary>
/// Window prefab paths under Resources/, as passed to UIManager.Open.
/// </summary>
public static class Path
{
	public const string SettingWindow = "UI/SettingWindow";

	public const string PauseWindow = "UI/PauseWindow";

	public const string AchievementWindow = "UI/AchievementWindow";
}
