/// <summary>
/// Text put before amounts: money marks a coin amount.
/// </summary>
public static class StaticConstants
{
	public const string money = "$";
}
