/// <summary>
/// Amounts as text: thousands, millions and billions shortened to K, M and B.
/// </summary>
public static class CoreUtils
{
	public static string formatter(double num)
	{
		string[] units = { "", "K", "M", "B" };
		int unit = 0;
		while (num >= 1000 && unit < units.Length - 1)
		{
			num /= 1000;
			unit++;
		}
		return num.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + units[unit];
	}
}
