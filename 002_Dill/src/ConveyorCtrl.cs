/// <summary>
/// The truck layout's count source: the number of trucks of a world is its sand area's TruckCount.
/// </summary>
public class ConveyorCtrl : Singleton<ConveyorCtrl>
{
    /// <summary>
    /// The output type the machine splits into (none).
    /// </summary>
    public int splitType;

    public static ConveyorCtrl INS
    {
        get { return Instance; }
    }

    public float GetMachineTotalSpeed(int worldID)
    {
        return SandMgr.Instance.GetInfo(worldID).GetData(SandDataType.TruckCount).GetValue();
    }

    public ConveyorCtrl GetConveyorByWorldID(int worldID)
    {
        return this;
    }
}
