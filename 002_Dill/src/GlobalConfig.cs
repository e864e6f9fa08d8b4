using System.Collections.Generic;

/// <summary>
/// Game settings the world views read: the worlds' unlock levels (world 1 offers the truck unlock
/// at sand level 5, world 2 the excavator unlock at 10), the research looks, design points.
/// </summary>
public static class GlobalConfig
{
    public static WorldDataBase worldDataBase = new WorldDataBase
    {
        DataList = { new WorldDataBase { minSandNumLv = 5 }, new WorldDataBase { minSandNumLv = 10 } }
    };

    /// <summary>
    /// Research looks by proxy index; none in this build.
    /// </summary>
    public static Dictionary<int, ResearchAsset> researchMap;

    /// <summary>
    /// The design point between two flows: the origin.
    /// </summary>
    public static PointData GetRightDesign(int fromFlow, int toFlow)
    {
        return new PointData();
    }
}
