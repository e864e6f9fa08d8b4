using UnityEngine;

/// <summary>
/// Log helper.
/// </summary>
public static class ToTool
{
    public static void log(string message)
    {
        Debug.Log(message);
    }
}
