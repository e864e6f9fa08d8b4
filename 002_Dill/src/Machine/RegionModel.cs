using System.Collections.Generic;

/// <summary>
/// A region's state: unlocked, open, its tiles, and whether it can be built on.
/// </summary>
public class RegionModel
{
    public bool isUnlock;

    public bool? isOpen;

    public List<int> tile = new List<int>();

    public bool enoughToBuild;

    public int buildType;
}
