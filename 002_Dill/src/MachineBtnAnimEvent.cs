using System;
using UnityEngine;

public class MachineBtnAnimEvent: MonoBehaviour
{
    public Action eventAction = null;

    /// <summary>
    /// Forwards to eventAction. With no handler assigned the call does nothing.
    /// </summary>
    public void Event()
    {
        eventAction?.Invoke();
    }
}
