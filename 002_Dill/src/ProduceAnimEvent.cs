using System;
using UnityEngine;

public class ProduceAnimEvent: MonoBehaviour
{
    public Action<ProductAnimType> eventAction = null;

    /// <summary>
    /// Hands the crane's steps to the machine this crane belongs to.
    /// </summary>
    public void Init()
    {
        eventAction = GetComponentInParent<MachineCtrlView>().AnimatorEvent;
    }

    public void Recycle()
    {
        eventAction = null;
    }

    /// <summary>
    /// Passes the animation type to eventAction. Does nothing when no handler is set.
    /// </summary>
    public void Event(ProductAnimType type)
    {
        eventAction?.Invoke(type);
    }
}
