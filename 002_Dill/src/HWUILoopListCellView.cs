using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plain class, not a component, so it cannot be attached to a GameObject.
/// </summary>
public class HWUILoopListCellView
{
    public Transform cell;

    public Transform child;

    /// <summary>
    /// The row object moves into the cell and shows.
    /// </summary>
    public void SetChild(Transform _child)
    {
        child = _child;
        child.SetParent(cell, false);
        child.localPosition = Vector3.zero;
        child.gameObject.SetActive(true);
    }

    /// <summary>
    /// The row object hides and leaves the cell for the list's content, where the pool keeps it.
    /// </summary>
    public void Clear()
    {
        child.gameObject.SetActive(false);
        child.SetParent(cell.parent, false);
        child = null;
    }
}
