// Stand-in for the ad service's rewarded video: no ad is ever ready, so the callback hears false
// (no reward). Only a test may set ready to show one.
using System;

public static class ADConst
{
    public static bool ready;

    public static void ShowRewardBasedVideoAd(Action<bool> callback, string placement)
    {
        callback(ready);
    }
}
