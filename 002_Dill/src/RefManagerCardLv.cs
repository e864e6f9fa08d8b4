using System.Collections.Generic;

/// <summary>
/// Experience needed per card level, given separately for each rarity.
/// </summary>
public class RefManagerCardLv : RefBase
{
	public static Dictionary<int, RefManagerCardLv> cacheMap;

	public int Index;

	public int Level;

	public ManagerCardRarity Rarity;

	public int Exp;
}
