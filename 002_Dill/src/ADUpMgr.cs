/*
 * Tracks the ad-driven boosts for one session: Init builds a list of ADUpInfo entries, m_Update
 * counts down their timers each frame, and UseADUp starts a boost once its ad is paid for. A
 * separate world-wide speed-up adds baseSpeedUpMul for maxSpeedUpTime seconds. It also has a
 * one-hour cooldown read from a saved Unix timestamp. The same update loop runs the
 * interstitial-ad timer and the flying-reward timer, whose payout InitMsg fixes and
 * CollectFlyReward adds to the coins. Init must run before any other member, since InitMsg and
 * GetInfo read infoList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 广告升级管理类
/// </summary>
public class ADUpMgr : Singleton<ADUpMgr>
{
    private List<ADUpInfo> infoList;
    public bool showFly;
    /// <summary>
    /// curShowFlyTime counts up while no aircraft is shown. CollectFlyReward resets it to 0.
    /// </summary>
    private float curShowFlyTime, maxShowFlyTime;
    /// <summary>
    /// Fixed once in InitMsg; CountFlyReward and CollectFlyReward both read this stored value.
    /// </summary>
    private double flyReward;

    public bool inTotalSpeedUp;
    public float totalSpeedUpMul;
    private float baseSpeedUpMul; // 每个挖机镜子带来的加成
    private float curSpeedUpTime, maxSpeedUpTime; // 时间 GlobalData.GameBase.totalSpeedUpTime * 60
    private FlyRewardType curFlyType;
    /// <summary>
    /// Unix seconds. It stays 0 until the first total speed-up, so the cooldown reads as already
    /// over.
    /// </summary>
    private long lastDoubleTotalDateTimestamps; // 上次全体加速的时间
    private float curInterADTime; // 插屏广告计时

    public void Init()
    {
        infoList = new List<ADUpInfo>();

        #region 商业化广告信息

        AdManager.Instance.GetADKey("mulSpeed", out string key);
        ADUpInfo typeInfo;
        // Ten SpeedMul and ten SpeedCut entries are added, keyed key0 to key9. GetInfo returns the
        // first match, so only index 0 of each type is found by type.
        for (int i = 0; i < 10; i++)
        {
            typeInfo = new ADUpInfo()
            {
                useADTipID = 12 + UnityEngine.Random.Range(0, 7),
                adType = ADUpType.SpeedMul,
                adName = "ADSpeedMul",
                upgradeInfo = $"{key}{i}",
                isDetermine = true,
            };

            infoList.Add(typeInfo);

            typeInfo = new ADUpInfo()
            {
                useADTipID = 12 + UnityEngine.Random.Range(0, 7),
                adType = ADUpType.SpeedCut,
                adName = "ADSpeedCut",
                upgradeInfo = $"{key}{i}",
            };

            infoList.Add(typeInfo);

        }

        AdManager.Instance.GetADKey("fly", out key);
        typeInfo = new ADUpInfo()
        {
            useADTipID = 12 + UnityEngine.Random.Range(0, 7),
            adType = ADUpType.FlyReward,
            adName = "ADFlyReward",
            upgradeInfo = key,
            isDetermine = true,
        };

        infoList.Add(typeInfo);

        AdManager.Instance.GetADKey("prop", out key);
        typeInfo = new ADUpInfo()
        {
            useADTipID = 12 + UnityEngine.Random.Range(0, 7),
            adType = ADUpType.PropUp,
            adName = "ADPropUp",
            upgradeInfo = key,
        };

        infoList.Add(typeInfo);

        typeInfo = new ADUpInfo()
        {
            useADTipID = 12 + UnityEngine.Random.Range(0, 7),
            adType = ADUpType.TotalSpeedUp,
            adName = "ADTotalSpeedUp",
            upgradeInfo = "totalspeed",
        };

        infoList.Add(typeInfo);

        // The world's boosts: excavators, trucks and forklifts run faster while theirs is in use.
        foreach (ADUpType type in new[] { ADUpType.ExcavatorUp, ADUpType.TruckUp, ADUpType.ForkliftUp })
            infoList.Add(new ADUpInfo() { type = type, adName = "AD" + type, useTime = GlobalConfig.GetTime(GlobalData.GameBase.adUpTime) });

        // Per-session state is reset at boot; Clear empties infoList.
        InitMsg();

        #endregion 商业化广告信息
    }

    public void Clear()
    {
        ClearMsg();
    }

    /// <summary>
    /// Runs from Init after every entry exists. GetInfo(TotalSpeedUp) is non-null here only because
    /// Init added that entry first.
    /// </summary>
    private void InitMsg()
    {
        // 拿这个进度条长度用
        ADUpInfo info = GetInfo(ADUpType.TotalSpeedUp);

        info.progress = 0;
        info.progressMax = GlobalConfig.fusionDesignData.asset.ADUpNeedNum;

        // 计算速度增加
        inTotalSpeedUp = false;
        totalSpeedUpMul = 0;
        baseSpeedUpMul = GlobalData.GameBase.totalSpeedUpBase;
        // The setting is in minutes; for example, 5 gives 300 seconds.
        maxSpeedUpTime = GlobalData.GameBase.totalSpeedUpTime * 60;
        curInterADTime = 0;

        // 计算飞天奖励
        curShowFlyTime = 0;
        maxShowFlyTime = GlobalConfig.GetTime(GlobalData.GameBase.offLineRewardTime);

        double countPerSec;

        // The first world pays 63 seconds of income; other worlds offLineRewardRate times the coins.
        switch (MachineMgr.curWorldID)
        {
            case 1:
                countPerSec = MachineMgr.Instance.GetSecondIncome() * 63;
                // For example, an income of 10 per second gives a reward of 630.
                flyReward = countPerSec;
                break;

            default:
                countPerSec = CurrencyMgr.Instance.GetCoin();
                // For example, 1000 coins at a rate of 0.1 give a reward of 100.
                flyReward = countPerSec * GlobalData.GameBase.offLineRewardRate;

                break;

        }
    }

    private void ClearMsg()
    {
        infoList.Clear();
    }

    public void m_Update()
    {
        // Boosts in use count down; one that ends tells the world.
        foreach (ADUpInfo info in infoList)
        {
            // Update returning true marks a boost that has just ended. The use and state-change
            // messages tell listeners to refresh.
            if (info.Update(Time.deltaTime))
            {
                Send.SendMsg(SendType.ADUpUse, info);
                Send.SendMsg(SendType.ADUpStateChange, info);
            }
        }
        if (inTotalSpeedUp)
        {
            curSpeedUpTime -= Time.deltaTime;
            if (curSpeedUpTime <= 0)
            {
                inTotalSpeedUp = false;
                totalSpeedUpMul = 0;
                Send.SendMsg(SendType.TotalSpeedUp, false);
            }
        }
        // At each interval an interstitial is offered, unless ads are removed.
        curInterADTime += Time.deltaTime;
        // The timer resets whether or not the window opens. The window opens only when neither
        // IsPlus nor CanUse holds.
        if (curInterADTime >= GlobalData.GameBase.interADTime)
        {
            curInterADTime = 0;
            if (!NoAdsMgr.Instance.IsPlus && !NoAdsMgr.Instance.CanUse())
                UIManager.Instance.Open(Path.InterADWindow, LayerEnum.WindowLayer);
        }
        if (!showFly)
        {
            curShowFlyTime += Time.deltaTime;
            // The timer is not reset here, so ShowAircraft keeps being sent each frame until
            // showFly changes or CollectFlyReward resets the timer.
            if (curShowFlyTime >= maxShowFlyTime)
            {
                Send.SendMsg(SendType.ShowAircraft, false);
            }
        }
    }


    /// <summary>
    /// Grants a boost once its ad was watched (or a ticket spent): the total speed-up adds
    /// baseSpeedUpMul to the world's speed for maxSpeedUpTime; the others run for their useTime.
    /// </summary>
    public void UseADUp(ADUpInfo info)
    {
        // The total speed-up returns early. It has no per-entry timer, so neither info.Use nor the
        // ADUp messages run for it.
        if (info.adType == ADUpType.TotalSpeedUp)
        {
            inTotalSpeedUp = true;
            totalSpeedUpMul = baseSpeedUpMul;
            curSpeedUpTime = maxSpeedUpTime;
            // Stamped so GetTotalSpeedUpTimeSpan can measure the one-hour cooldown.
            lastDoubleTotalDateTimestamps = DateTimeOffset.Now.ToUnixTimeSeconds();
            Send.SendMsg(SendType.TotalSpeedUp, true);
            return;
        }
        info.Use();
        Send.SendMsg(SendType.ADUpUse, info);
        Send.SendMsg(SendType.ADUpStateChange, info);
    }

    public ADUpInfo GetInfo(ADUpType type)
    {
        for (int i = 0; i < infoList.Count; i++)
        {
            if (infoList[i].adType == type)
            {
                return infoList[i];
            }
        }
        // Null when no entry has that type, including after Clear has emptied the list.
        return null;
    }

    public double CountFlyReward()
    {
        return flyReward;
    }

    /// <summary>
    /// collect only changes the HideAircraft argument and the logged state label; the same
    /// flyReward is added either way.
    /// </summary>
    public void CollectFlyReward(bool collect = true)
    {
        // The current world's coins grow by the reward. The fly timer resets and the game saves.
        switch (MachineMgr.curWorldID)
        {
            default:
                CurrencyMgr.Instance.AddCoin(flyReward);
                break;
        }
        curShowFlyTime = 0;

        Send.SendMsg(SendType.HideAircraft, collect);
        PlayerPrefs.Save();
        FirebaseMgr.Instance.LogEvent("fly", "state", collect ? "GetReward" : "GetDouble");
    }

    #region 点击加速获取信息
    public float GetTotalSpeedUpProgress()
    {
        ADUpInfo info = GetInfo(ADUpType.TotalSpeedUp);
        // For example, progress 3 of progressMax 10 gives 0.3.
        return info.progress * 1f / info.progressMax;
    }
    public TimeSpan GetTotalSpeedUpTimeSpan()
    {
        var currentTimestamps = DateTimeOffset.Now.ToUnixTimeSeconds();
        var oldTimestamps = lastDoubleTotalDateTimestamps;
        var timestampsDoff = currentTimestamps - oldTimestamps;
        // For example, a speed-up 600 seconds ago leaves 3000 seconds, which is 50 minutes. After
        // 3600 seconds or more, the result is zero.
        if (timestampsDoff >= 3600)
        {

            return TimeSpan.Zero;
        }
        var targetTimespan = TimeSpan.FromSeconds(3600 - timestampsDoff);
        return targetTimespan;
    }
    #endregion

    #region 倍率计算
    /// <summary>
    /// isSpeedUp is true only for a clicked SpeedMul with adSpeedUp, which gives 3, and for a
    /// clicked SpeedCut, which gives 0.5. Every other case gives 1, except TotalSpeedUp.
    /// </summary>
    public float CountSpeedMul(ADUpType type, bool isClick, bool adSpeedUp, out bool isSpeedUp)
    {
        isSpeedUp = false;
        switch (type)
        {
            case ADUpType.TotalSpeedUp:
                // Gives baseSpeedUpMul once the fly timer has started counting, and 0 otherwise.
                return curShowFlyTime > 0 ? baseSpeedUpMul : 0;
            case ADUpType.SpeedMul:
                if (isClick)
                {
                    if (adSpeedUp)
                    {
                        isSpeedUp = true;
                        return 3f;
                    }
                    else
                    {
                        return 1f;
                    }
                }
                return 1f;
            case ADUpType.SpeedCut:
                if (isClick)
                {
                    isSpeedUp = true;
                    return 0.5f;
                }
                return 1f;
        }
        return 1f;
    }
    #endregion
}
