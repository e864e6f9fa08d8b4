using System.Collections.Generic;

/// <summary>
/// Static design record for a collectible manager card; Skills is kept as one string.
/// </summary>
public class RefManagerCard : RefBase
{
	public static Dictionary<int, RefManagerCard> cacheMap;

	public int Index;

	public string Name;

	public string IconStr;

	public ManagerCardType ManagerCardType;

	public ManagerCardRarity Rarity;

	public string Skills;

	public int TargetCount;

	public int SpinGet;

	public float Prob;
}
