/// <summary>
/// Text put before amounts: money marks a coin amount.
/// </summary>
public static class StaticConstants
{
	public const string money = "$";

	/// <summary>
	/// Opens the colour of a diamond amount; the amount's text closes it.
	/// </summary>
	public const string diamondColor = "<color=#4FC3F7>";
}
