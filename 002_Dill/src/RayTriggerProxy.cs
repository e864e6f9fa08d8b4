using UnityEngine;
using DG.Tweening;

public class RayTriggerProxy: MonoBehaviour
{
    /// <summary>
    /// Unity calls this only when press and release land on the same collider.
    /// </summary>
    private void OnMouseUpAsButton()
    {
        Debug.LogError("点击..." + gameObject.name);
    }
}
