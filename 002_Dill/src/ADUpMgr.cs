using Framework.Extends;
using System;
using System.Collections.Generic;
using UnityEngine;
using BigData;

/// <summary>
/// 广告升级管理类
/// </summary>
public class ADUpMgr : Singleton<ADUpMgr>
{
    private List<ADUpInfo> infoList;
    public bool showFly;
    private float curShowFlyTime, maxShowFlyTime;
    private double flyReward;

    public bool inTotalSpeedUp;
    public float totalSpeedUpMul;
    private float baseSpeedUpMul; // 每个挖机镜子带来的加成
    private float curSpeedUpTime, maxSpeedUpTime; // 时间 GlobalData.GameBase.totalSpeedUpTime * 60
    private FlyRewardType curFlyType;

    public void Init()
    {
        infoList = new List<ADUpInfo>();

        #region 商业化广告信息

        WeChatUtil.GetADKey("mulSpeed", out string key);
        ADUpInfo typeInfo;
        // Builds ten speed-up and speed-cut pairs keyed by index. Random.Range with int arguments
        // excludes its upper bound, so tip ids fall in 12 to 18.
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

        WeChatUtil.GetADKey("fly", out key);
        typeInfo = new ADUpInfo()
        {
            useADTipID = 12 + UnityEngine.Random.Range(0, 7),
            adType = ADUpType.FlyReward,
            adName = "ADFlyReward",
            upgradeInfo = key,
            isDetermine = true,
        };

        infoList.Add(typeInfo);

        WeChatUtil.GetADKey("prop", out key);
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

        // The multiplier doubles per level. For example, upgradeAdBuy 3 gives 8, multiplied by
        // numMax.
        var num = 1 << GlobalConfig.degreeDesignData.asset.upgradeAdBuy;
        typeInfo.num = (int)GlobalConfig.fusionDesignData.GetAsset(50000).numMax * num;
        infoList.Add(typeInfo);

        // Per-session state is reset on AppInit, and infoList is emptied on AppClear.
        EventCenter.AddListener(GameEvent.AppInit.ToString(), InitMsg);
        EventCenter.AddListener(GameEvent.AppClear.ToString(), ClearMsg);

        #endregion 商业化广告信息
    }

    public void Clear()
    {
        ClearMsg();
    }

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

        // 计算飞天奖励
        curShowFlyTime = 0;
        maxShowFlyTime = GlobalConfig.GetTime(GlobalData.GameBase.offLineRewardTime);

        double countPerSec;

        // World 0 pays navProfit × 63. Other worlds pay offLineRewardRate times the current gold.
        switch (GlobalData.Character.curWorldState)
        {
            case 0:
                countPerSec = ToolBigData.ChangeToInt(GlobalConfig.fusionDesignData.GetAsset(30000).navProfit) * 63;
                flyReward = countPerSec;
                break;

            default:
                countPerSec = GlobalData.Character.curGold;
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
        // The fly timer runs only while no fly reward is shown. Once past its maximum, the event
        // is broadcast every frame until showFly is set.
        if (!showFly)
        {
            curShowFlyTime += Time.deltaTime;
            if (curShowFlyTime >= maxShowFlyTime)
            {
                EventCenter.Broadcast(GameEvent.ChangeFlyState.ToString(), false);
            }
        }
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
        return null;
    }

    public double CountFlyReward()
    {
        return flyReward;
    }

    public void CollectFlyReward(bool collect = true)
    {
        // World 0 credits the warehouse and navGold. Other worlds add to curGold. The flag time
        // resets and the game saves either way.
        switch (GlobalData.Character.curWorldState)
        {
            case 0:
                GlobalData.AddWarehouse(2, flyReward);
                GlobalData.Character.navGold += flyReward;
                break;
            default:
                GlobalData.Character.curGold += flyReward;
                break;
        }
        GlobalData.Character.flyGetTime = 0;

        EventCenter.Broadcast(GameEvent.ChangeFlyState.ToString(), collect);
        OperationCenter.Instance.Save(OperationCenter.saveFileName, true);
        LogUtil.LogEvent("fly", new System.Collections.Generic.Dictionary<string, object>()
        {
            {"state",collect?"GetReward":"GetDouble" }
        });
    }

    #region 点击加速获取信息
    public float GetTotalSpeedUpProgress()
    {
        ADUpInfo info = GetInfo(ADUpType.TotalSpeedUp);
        // Multiplying by 1f makes this float division. A progressMax of 0 yields infinity or NaN
        // rather than an exception.
        return info.progress * 1f / info.progressMax;
    }
    public TimeSpan GetTotalSpeedUpTimeSpan()
    {
        var currentTimestamps = OperationCenter.Instance.GetCurrentTimestamps();
        var oldTimestamps = OperationCenter.Instance.adUpdateManager.lastDoubleTotalDateTimestamps;
        var timestampsDoff = currentTimestamps - oldTimestamps;
        // One-hour cooldown since the last double. For example, 600 seconds elapsed leaves 3000.
        if (timestampsDoff >= 3600)
        {

            return TimeSpan.Zero;
        }
        var targetTimespan = TimeSpan.FromSeconds(3600 - timestampsDoff);
        return targetTimespan;
    }
    #endregion

    #region 倍率计算
    public float CountSpeedMul(ADUpType type, bool isClick, bool adSpeedUp, out bool isSpeedUp)
    {
        isSpeedUp = false;
        switch (type)
        {
            case ADUpType.TotalSpeedUp:
                // The total boost applies only after the fly timer has started counting.
                return curShowFlyTime > 0 ? baseSpeedUpMul : 0;
            case ADUpType.SpeedMul:
                // An ad-backed click triples speed, a cut click halves it, and every other case
                // leaves speed at 1.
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
