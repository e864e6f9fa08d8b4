using System.Collections.Generic;

/// <summary>
/// Per-level office values, keyed by level; each field is the value at that level.
/// </summary>
public class RefOfficeLvCost : RefBase
{
	public static Dictionary<int, RefOfficeLvCost> cacheMap;

	public int Lv;

	public double BrickPrice;

	public double TruckSpeed;

	public double ForkliftSpeed;
}
