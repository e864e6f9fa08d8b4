/*
 * Keeps the daily free-chest stock and a ChestInfo per chest rarity. Init rebuilds the rarity
 * table from RefChest, then runs CheckTime, which refills the free count to maxFreeCount once a
 * day has passed since the saved LastDate and stamps the current time. The getters read
 * PlayerPrefs rather than the backing fields, so saved values win over the fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChestMgr : Singleton<ChestMgr>
{
    private string LAST_DATE_KEY = "lastDate";

    private long m_lastDate;

    private string FREE_CHEST_COUNT_KEY = "freeCount";

    public int m_freeCount;

    public long LastDate {
        // Nothing saved reads as the file-time origin, so the first CheckTime refills at once.
        get { return long.Parse(PlayerPrefs.GetString(LAST_DATE_KEY, "0")); }
        set {
            m_lastDate = value;
            PlayerPrefs.SetString(LAST_DATE_KEY, m_lastDate.ToString());
        }
    }

    public int FreeCount {
        // An unset count reads as -1, which GetFreeChest treats as a full stock.
        get { return int.Parse(PlayerPrefs.GetString(FREE_CHEST_COUNT_KEY, "-1")); }
        set {
            m_freeCount = value;
            PlayerPrefs.SetString(FREE_CHEST_COUNT_KEY, m_freeCount.ToString());
        }
    }

    public static int maxFreeCount = 2;

    public Dictionary<ChestRarity, ChestInfo> chestInfoDic;

    public void Init()
    {
        Clear();
        InitList();
        InitMsg();
        CheckTime();
    }

    public void Clear()
    {
        ClearMsg();
        chestInfoDic = new Dictionary<ChestRarity, ChestInfo>();
    }

    private void InitMsg()
    {
    }

    private void ClearMsg()
    {
    }

    private void InitList()
    {
        // A later row of the same rarity replaces an earlier one.
        foreach (RefChest refChest in RefChest.cacheMap.Values)
            chestInfoDic[refChest.ChestRarity] = new ChestInfo(refChest);
    }

    public void CheckTime()
    {
        DateTime now = DateTime.Now;
        // The next refill is due one day after the last one; for example, a refill at 12:00 makes
        // the next one due at 12:00 the following day.
        DateTime target = DateTime.FromFileTime(LastDate).AddDays(1);

        if (now < target)
            return;

        RefreshFreeChest();
        LastDate = now.ToFileTime();
    }

    private void RefreshFreeChest()
    {
        FreeCount = maxFreeCount;
        // Only a ChestPanel that is already in the scene is refreshed.
        Dill.PlayingUI.ChestPanel chestPanel = UnityEngine.Object.FindObjectOfType<Dill.PlayingUI.ChestPanel>();
        if (chestPanel != null)
            chestPanel.RefreshFreeChest();
    }

    public void GetFreeChest()
    {
        int freeCount = -1;

        // A negative saved count is treated as a full stock, so the first claim leaves
        // maxFreeCount - 1; a claim at zero stays at zero.
        if (FreeCount <= -1)
        {
            freeCount = maxFreeCount - 1;
        }
        else
            freeCount = Math.Max(FreeCount - 1, 0);

        FreeCount = freeCount;
    }

    public void AddChest(ChestRarity rarity)
    {
        // The dictionary indexer throws KeyNotFoundException for a rarity that had no RefChest row
        // at Init.
        chestInfoDic[rarity].ChestCount++;
    }

    public TimeSpan GetRefreshTime()
    {
        DateTime now = DateTime.Now;
        DateTime target = DateTime.FromFileTime(LastDate).AddDays(1);

        // The result is negative once the refill is due but CheckTime has not yet run.
        return target - now;
    }
}
