using System.Collections.Generic;

/// <summary>
/// Static design record for a reward chest; entries are looked up by number through cacheMap.
/// </summary>
public class RefChest : RefBase
{
	public static Dictionary<int, RefChest> cacheMap;

	public int Index;

	public ChestRarity ChestRarity;

	public int BaseCost;

	public int CardCount;

	public int MgrCount;

	public int CashRewardTime;

	public string IconStr;
}
