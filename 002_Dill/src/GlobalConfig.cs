/// <summary>
/// Design values read by the ad boosts.
/// </summary>
public static class GlobalConfig
{
	public static class fusionDesignData
	{
		public static class asset
		{
			/// <summary>
			/// Length of the total speed-up progress bar.
			/// </summary>
			public static int ADUpNeedNum = 5;
		}
	}

	/// <summary>
	/// A design time in minutes, in seconds.
	/// </summary>
	public static float GetTime(float minutes)
	{
		return minutes * 60f;
	}
}
