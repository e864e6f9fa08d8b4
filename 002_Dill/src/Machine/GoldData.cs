using System.Collections.Generic;

/// <summary>
/// The map's regions and tiles around the machine (none in this build: one open map) and the pay
/// for an unloaded truck's load.
/// </summary>
public static class GoldData
{
    public static List<RegionView> regionList = new List<RegionView>();

    public static List<TileView> tileList = new List<TileView>();

    public static int gameMode;

    /// <summary>
    /// Pays the truck's load at the machine's world BrickPrice.
    /// </summary>
    public static void AddGoldByOrder(TruckView truck, MachineCtrlView machine)
    {
        OfficeData brickPrice = OfficeMgr.Instance.GetInfo(machine.worldID).GetData(OfficeDataType.BrickPrice);
        CurrencyMgr.Instance.AddCoin(truck.curSandCount * brickPrice.GetValue());
    }
}
