/// <summary>
/// The world map: a world is open when it has a machine.
/// </summary>
public class WorldMapCtrl : Singleton<WorldMapCtrl>
{
    public static WorldMapCtrl INS
    {
        get { return Instance; }
    }

    public bool IsWorldOpen(int worldID)
    {
        return MachineMgr.Instance.GetInfo(worldID) != null;
    }
}
