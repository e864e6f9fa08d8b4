/// <summary>
/// The office's data by world, as the truck layout reads it: the office TruckSpeed item (its Lv is
/// the office level).
/// </summary>
public class ModelMgr : Singleton<ModelMgr>
{
    public OfficeData GetOfficeData(int worldID)
    {
        return OfficeMgr.Instance.GetInfo(worldID).GetData(OfficeDataType.TruckSpeed);
    }
}
