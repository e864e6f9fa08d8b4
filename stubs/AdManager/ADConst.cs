// Stand-in for the ad service's rewarded-video entry the mission windows call: the same service as
// AdManager, so the callback hears whether the ad was watched, and false when no ad is ready.
using System;

public static class ADConst
{
    public static void ShowRewardBasedVideoAd(Action<bool> callback, string placement)
    {
        if (AdManager.Instance.IsVideoAdReady())
            AdManager.Instance.ShowVideoAd(callback);
        else
            callback(false);
    }
}
