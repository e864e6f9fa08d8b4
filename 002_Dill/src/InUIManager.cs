/// <summary>
/// The world-side UI state: the building area looked at.
/// </summary>
public class InUIManager : Singleton<InUIManager>
{
    public BuildingArea nowTargetArea;

    /// <summary>
    /// Opens a window on the window layer with its argument.
    /// </summary>
    public void OpenUI(string path, object arg)
    {
        UIManager.Instance.Open(path, LayerEnum.WindowLayer, arg);
    }

    /// <summary>
    /// No window here has tabs: nothing to switch.
    /// </summary>
    public void SwitchTab(string path, int tab)
    {
    }
}
