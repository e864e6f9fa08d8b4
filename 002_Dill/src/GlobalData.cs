/// <summary>
/// The game's base design numbers (times in minutes unless said otherwise).
/// </summary>
public static class GlobalData
{
	public static class GameBase
	{
		/// <summary>
		/// Added to the world's speed while the total speed-up runs.
		/// </summary>
		public static float totalSpeedUpBase = 1f;

		public static float totalSpeedUpTime = 5f;

		/// <summary>
		/// How long an excavator, truck or forklift boost lasts.
		/// </summary>
		public static float adUpTime = 3f;

		/// <summary>
		/// Time until the aircraft brings its reward, and the share of the coins it brings.
		/// </summary>
		public static float offLineRewardTime = 2f;

		public static double offLineRewardRate = 0.1;

		/// <summary>
		/// Seconds between two interstitial offers.
		/// </summary>
		public static float interADTime = 180f;
	}
}
