using System.Collections.Generic;

/// <summary>
/// Static design record for a machine, holding its cost and level range.
/// </summary>
public class RefMachine : RefBase
{
	public static Dictionary<int, RefMachine> cacheMap;

	public int Index;

	public MachineDataType MachineDataType;

	public int BaseCost;

	public int DefaultLv;

	public int MaxLv;

	public string IconStr;

	public string Desc;
}
