using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plain class, not a component, so it cannot be attached to a GameObject.
/// </summary>
public class HWUILoopListCellView
{
    public Transform cell;

    public Transform child;

    public void SetChild(Transform _child)
    {
    }

    public void Clear()
    {
    }
}
