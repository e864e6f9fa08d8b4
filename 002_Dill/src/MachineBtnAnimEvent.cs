using System;
using UnityEngine;

public class MachineBtnAnimEvent: MonoBehaviour
{
    public Action eventAction = null;

    /// <summary>
    /// Listens for a button animator of the machine; its event shows the machine's sand.
    /// </summary>
    public void Init(MachineView view)
    {
        eventAction = delegate { view.ShowPsSand(true); };
    }

    /// <summary>
    /// Forwards to eventAction. With no handler assigned the call does nothing.
    /// </summary>
    public void Event()
    {
        eventAction?.Invoke();
    }
}
