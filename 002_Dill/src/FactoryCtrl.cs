/// <summary>
/// The factory (machine) side of the world at battle start: its area data is refreshed from the
/// levels.
/// </summary>
public class FactoryCtrl : Singleton<FactoryCtrl>
{
    public void RefreshFactory(bool init)
    {
        Send.SendMsg(SendType.MachineUpgrade);
    }
}
