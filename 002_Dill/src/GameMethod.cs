/// <summary>
/// Settings of the player's A/B test group, set by JsonMgr from the remote config.
/// </summary>
public static class GameMethod
{
	/// <summary>
	/// Every field is static and starts unset: each string is null and the int is 0 until assigned.
	/// </summary>
	public static string JoinAbtName;

	/// <summary>
	/// Each numbered setting is kept as a raw string, and only the numbers listed here have a
	/// field.
	/// </summary>
	public static string ABT_VALUE_2;
	public static string ABT_VALUE_5;
	public static string ABT_VALUE_6;
	public static string ABT_VALUE_7;
	public static string ABT_VALUE_11;
	public static string ABT_VALUE_12;
	public static string ABT_VALUE_13;
	public static string ABT_VALUE_15;
	public static string ABT_VALUE_16;
	public static string ABT_VALUE_17;
	public static string ABT_VALUE_18;
	public static string ABT_VALUE_25;
	public static string ABT_VALUE_26;
	public static string ABT_VALUE_27;
	public static string ABT_VALUE_38;
	public static string ABT_VALUE_39;
	public static string ABT_VALUE_40;
	public static string ABT_VALUE_41;

	/// <summary>
	/// The one numeric setting, 0 until assigned.
	/// </summary>
	public static int GroupPlayCount;

	/// <summary>
	/// Further named settings, held as strings like the numbered ones.
	/// </summary>
	public static string Newemoji;
	public static string zd_coin;
	public static string Rounds;
}
