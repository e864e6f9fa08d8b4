using System;
using System.Collections.Generic;
using TigerForge;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tracks the daily refill of free chests; the refill time and remaining count are read back from
/// save data on every property access.
/// </summary>
public class ChestMgr : Singleton<ChestMgr>
{
    private string LAST_DATE_KEY = "lastDate";

    private long m_lastDate;

    private string FREE_CHEST_COUNT_KEY = "freeCount";

    public int m_freeCount;

    public long LastDate {
        // Throws if the saved value is missing or not a number, so the key must be written before
        // CheckTime or GetRefreshTime run.
        get { return long.Parse(SaveDataMgr.GetSaveDataS(LAST_DATE_KEY)); }
        set {
            m_lastDate = value;
            SaveDataMgr.SetSaveData(LAST_DATE_KEY, m_lastDate.ToString());
        }
    }

    public int FreeCount {
        get { return int.Parse(SaveDataMgr.GetSaveDataS(FREE_CHEST_COUNT_KEY)); }
        set {
            m_freeCount = value;
            SaveDataMgr.SetSaveData(FREE_CHEST_COUNT_KEY, m_freeCount.ToString());
        }
    }

    public static int maxFreeCount;

    public Dictionary<ChestRarity, ChestInfo> chestInfoDic;

    public void Init()
    {
    }

    public void Clear()
    {
    }

    private void InitMsg()
    {
    }

    private void ClearMsg()
    {
    }

    private void InitList()
    {
    }

    public void CheckTime()
    {
        DateTime now = DateTime.Now;
        // The saved value is a Windows file time in local time, so the refill falls due 24 hours
        // after the last refill, not at midnight.
        DateTime target = DateTime.FromFileTime(LastDate).AddDays(1);

        if (now < target)
            return;

        // The refill runs before the time is saved, so the next window starts from this call, not
        // from the old target.
        RefreshFreeChest();
        LastDate = now.ToFileTime();
    }

    private void RefreshFreeChest()
    {
        FreeCount = maxFreeCount;
        FightManager.Inst.shopCanvas.RefreshChestCount();
    }

    public void GetFreeChest()
    {
        int freeCount = -1;

        // A negative saved count is treated as a full stock, so the first claim leaves
        // maxFreeCount - 1.
        if (FreeCount <= -1)
        {
            freeCount = maxFreeCount - 1;
        }
        else
            freeCount = FreeCount - 1;

        FreeCount = freeCount;
    }

    public void AddChest(ChestRarity rarity)
    {
        int crystalCount = RefChestInfo.Get(rarity).GetRandomCrystal();

        CrystalMgr.Inst.AddCrystal(crystalCount);

        ShowNormalMsg(crystalCount + "CrystalTxt".Local());
    }

    /// <summary>
    /// Negative once the refill is due and CheckTime has not yet run.
    /// </summary>
    public TimeSpan GetRefreshTime()
    {
        DateTime now = DateTime.Now;
        DateTime target = DateTime.FromFileTime(LastDate).AddDays(1);

        return target - now;
    }
}
