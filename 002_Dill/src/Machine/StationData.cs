/// <summary>
/// The stations of the current machine.
/// </summary>
public static class StationData
{
    public static int GetStationViewNumber()
    {
        MachineCtrl ctrl = MachineCtrl.Instance;
        return ctrl != null && ctrl.ctrlView != null ? ctrl.ctrlView.stationList.Count : 0;
    }
}
