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

    public int GetTruckCapacity(int worldID)
    {
        return TrackAnchorMgr.INS.OfficeConfigMgr.GetModel(TrackAnchorMgr.INS.UserModel.GetMachineLv(worldID)).TruckCapacity;
    }

    public int GetMachineType(int worldID)
    {
        return MachineMgr.Instance.GetInfo(worldID).machineType;
    }

    /// <summary>
    /// Spends count sand of the current machine; false when it has less.
    /// </summary>
    public bool ReduceFoodNum(int count)
    {
        MachineInfo info = MachineMgr.Instance.GetInfo(MachineMgr.curWorldID);
        if (info.SandCount < count)
            return false;
        info.SandCount -= count;
        return true;
    }
}
