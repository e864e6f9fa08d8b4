using System.Collections.Generic;

/// <summary>
/// Static design record for an office upgrade, holding its cost and level range.
/// </summary>
public class RefOffice : RefBase
{
	public static Dictionary<int, RefOffice> cacheMap;

	public int Index;

	public OfficeDataType OfficeDataType;

	public int BaseCost;

	public int DefaultLv;

	public int MaxLv;

	public string IconStr;

	public string Desc;
}
