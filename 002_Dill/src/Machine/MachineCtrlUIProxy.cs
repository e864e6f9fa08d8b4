using UnityEngine;

/// <summary>
/// The machine's panel: refreshes the Machine upgrade window it sits on.
/// </summary>
public class MachineCtrlUIProxy : MonoBehaviour
{
    public void RefreshSand(int count)
    {
        RefreshResearchView();
    }

    public void RefreshResearchView()
    {
        MachineUpgradeWindow window = GetComponent<MachineUpgradeWindow>();
        if (window != null)
            window.RefreshList();
    }

    public void AcceptOrder()
    {
        RefreshResearchView();
    }

    public void OrderCancel()
    {
        RefreshResearchView();
    }
}
