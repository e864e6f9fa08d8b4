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

	/// <summary>
	/// State colours of the order badge.
	/// </summary>
	public static readonly UnityEngine.Color blue2 = new UnityEngine.Color(0.25f, 0.66f, 0.96f, 1f);
	public static readonly UnityEngine.Color red = new UnityEngine.Color(0.91f, 0.3f, 0.24f, 1f);
	public static readonly UnityEngine.Color orange = new UnityEngine.Color(0.98f, 0.6f, 0.2f, 1f);
}
