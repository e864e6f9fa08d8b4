using UnityEngine;

/// <summary>
/// Tagged log.
/// </summary>
public static class Debuger
{
    public static void LogTag(string tag, string message)
    {
        Debug.Log("[" + tag + "] " + message);
    }
}
