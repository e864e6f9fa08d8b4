/*
 * Forwards a message to Unity's console as an error log.
 */
using UnityEngine;

public static class DebugTools
{
    public static void LogError(string msg)
    {
        Debug.LogError(msg);
    }
}
