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

    /// <summary>
    /// The share of the order's bricks delivered (0..1).
    /// </summary>
    public static float GetOrderProgress(OrderInfo orderInfo)
    {
        return orderInfo.GetProgress();
    }

    /// <summary>
    /// The same share, rounded to the given number of decimals.
    /// </summary>
    public static float GetOrderProgress(OrderInfo orderInfo, bool real, int digits)
    {
        return (float)Math.Round(orderInfo.GetProgress(), digits);
    }

    /// <summary>
    /// The time limit, in seconds, of the current world's order.
    /// </summary>
    public static float GetOrderMaxTime()
    {
        return OrderMgr.Instance.GetOrderInfo(MachineMgr.curWorldID).TargetTime;
    }

    /// <summary>
    /// The time state follows the order's state (see OrderInfo.timeType): nothing to advance.
    /// </summary>
    public static void UpdateOrderTimeType(OrderInfo orderInfo, bool reset)
    {
    }
}
