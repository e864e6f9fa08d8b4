using System.Collections.Generic;

/// <summary>
/// Per-level machine values, keyed by level; each field is the value at that level.
/// </summary>
public class RefMachineLvCost : RefBase
{
	public static Dictionary<int, RefMachineLvCost> cacheMap;

	public int Lv;

	public double ForkliftCapacity;

	public double ForkliftCount;

	public double Station1Capacity;

	public double Station2Capacity;

	public double Station3Capacity;
}
