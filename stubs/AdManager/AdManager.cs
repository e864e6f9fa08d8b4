// Stand-in for the ad service the game calls (rewarded videos): no ad network can be had here,
// so no ad is ever ready and nothing is shown.
using System;

public class AdManager
{
    public static AdManager Instance { get; } = new AdManager();

    public bool IsVideoAdReady()
    {
        return false;
    }

    /// <summary>Shows the ready ad and reports whether it was watched; none is ever ready.</summary>
    public void ShowVideoAd(Action<bool> callback)
    {
    }
}
