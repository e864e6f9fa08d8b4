// Stand-in for the ad service the game calls (rewarded videos, interstitials, the ad keys and the
// "stop showing ads" switch). No ad network can be had here: no ad is ever ready. Only a test's own
// call to LoadTestAd may ready one ad, which is then shown by the next Show call and reported
// watched or skipped as the test asked.
using System;
using System.Collections.Generic;

public class AdManager
{
    public static AdManager Instance { get; } = new AdManager();

    /// <summary>Whether a no-ads grant replaces the end time rather than adding to it.</summary>
    public static bool canBonus;

    /// <summary>The ad views on screen; none here.</summary>
    public static List<object> guiList = new List<object>();

    /// <summary>The ad network's id.</summary>
    public int type;

    /// <summary>True while the game has told the service to stop showing ads.</summary>
    public bool removeShow;

    /// <summary>How many ads were shown (rewarded and interstitial).</summary>
    public int shownCount;

    private bool? testAd;

    /// <summary>The ad key of a placement: the placement name itself.</summary>
    public void GetADKey(string name, out string key)
    {
        key = name;
    }

    public void RemoveShow(bool remove, int _type)
    {
        removeShow = remove;
    }

    public void HideAD()
    {
    }

    public bool IsVideoAdReady()
    {
        return testAd.HasValue;
    }

    /// <summary>Shows the ready ad and reports whether it was watched; does nothing when none is ready.</summary>
    public void ShowVideoAd(Action<bool> callback)
    {
        if (!testAd.HasValue)
            return;
        bool watched = testAd.Value;
        testAd = null;
        shownCount++;
        callback(watched);
    }

    public bool IsInterstitialReady()
    {
        return testAd.HasValue;
    }

    /// <summary>Shows the ready interstitial, then reports it closed; does nothing when none is ready.</summary>
    public void ShowInterstitial(Action onClose)
    {
        if (!testAd.HasValue)
            return;
        testAd = null;
        shownCount++;
        onClose();
    }

    /// <summary>Tests only: readies one ad that reports watched (true) or skipped (false).</summary>
    public void LoadTestAd(bool watched)
    {
        testAd = watched;
    }
}
