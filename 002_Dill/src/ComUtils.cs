using System;
using UnityEngine;

/// <summary>
/// Common helpers: each touch of the frame with all of them; the rotation of a flat effect.
/// </summary>
public static class ComUtils
{
    public static Quaternion NormalRot = Quaternion.identity;

    public static void ForEachTouch(Action<Touch, Touch[]> action)
    {
        Touch[] touches = Input.touches;
        foreach (Touch touch in touches)
            action(touch, touches);
    }

    /// <summary>
    /// Puts an object back on the default layer, so rays hit it again.
    /// </summary>
    public static void FillRayIgnore(Transform tr)
    {
        tr.gameObject.layer = 0;
    }
}
