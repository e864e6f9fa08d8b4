using System;

/// <summary>
/// Highlights what the camera was sent to look at; the callback runs once it is shown.
/// </summary>
public class HighlightSingleton : Singleton<HighlightSingleton>
{
    public static HighlightSingleton I
    {
        get { return Instance; }
    }

    public void DoViewCamera(Action action)
    {
        action?.Invoke();
    }
}
