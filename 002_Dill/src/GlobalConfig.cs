using System.Collections.Generic;

/// <summary>
/// Game settings: the design values read by the ad boosts, and what the world views read: the
/// worlds' unlock levels (world 1 offers the truck unlock at sand level 5, world 2 the excavator
/// unlock at 10), the research looks, design points.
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

	public static WorldDataBase worldDataBase = new WorldDataBase
	{
		DataList = { new WorldDataBase { minSandNumLv = 5 }, new WorldDataBase { minSandNumLv = 10 } }
	};

	/// <summary>
	/// Research looks by proxy index; none in this build.
	/// </summary>
	public static Dictionary<int, ResearchAsset> researchMap;

	/// <summary>
	/// A design time in minutes, in seconds.
	/// </summary>
	public static float GetTime(float minutes)
	{
		return minutes * 60f;
	}

	/// <summary>
	/// The design point between two flows: the origin.
	/// </summary>
	public static PointData GetRightDesign(int fromFlow, int toFlow)
	{
		return new PointData();
	}
}
