using UnityEngine;

/// <summary>
/// Transform helpers.
/// </summary>
public static class GaldavelUtils
{
    /// <summary>
    /// Puts tr back at its parent's origin, unturned and unscaled.
    /// </summary>
    public static void ResetLocal(Transform tr)
    {
        tr.localPosition = Vector3.zero;
        tr.localRotation = Quaternion.identity;
        tr.localScale = Vector3.one;
    }
}
