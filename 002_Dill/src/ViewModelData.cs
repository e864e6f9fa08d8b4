/// <summary>
/// The building view's checks: no gas-ball limit and no workers here, and no battery LEDs.
/// </summary>
public class ViewModelData : Singleton<ViewModelData>
{
    public bool CheckGasballLimit()
    {
        return true;
    }

    public bool CheckWorkerAvailable(int timeType)
    {
        return false;
    }

    public void DealRoadOrder(int kind)
    {
    }

    public void InitBatteryLedShow(BuildingView building)
    {
    }
}
