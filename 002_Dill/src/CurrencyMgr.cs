using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public partial class CurrencyMgr : Singleton<CurrencyMgr>
{
    private const string DIAMOND_KEY = "Diamond";
    /// <summary>
    /// Key of the saved coins of every world, as "worldID,coins,time" entries joined by '/'.
    /// </summary>
    private const string key = "Currency";
    /// <summary>
    /// True when the last world read at Init has no coins.
    /// </summary>
    public bool isLackCoin;
    private double m_diamond;
    private Dictionary<int, CurrencyInfo> infoDic;
    public double Diamond
    {
        get { return m_diamond; }
        set { m_diamond = value; }
    }

    public void Init()
    {
        Diamond = PlayerPrefs.GetFloat(DIAMOND_KEY, 0);
        var allCurrency = PlayerPrefs.GetString(key, null);
        Debug.Log($"{key}ﾀﾇ ﾃﾊｱⅵﾈﾊｰ- {allCurrency}");

        infoDic = new Dictionary<int, CurrencyInfo>();

        // When nothing is saved, the dictionary stays empty and GetInfo adds each world at its
        // first use.
        if (string.IsNullOrEmpty(allCurrency) == true) return;

        // Saved text holds "worldID,coins,time" entries joined by '/', e.g. "1,250,12.5/2,0,3".
        var itemPair = allCurrency.Split('/');

        foreach (var item in itemPair)
        {
            var data = item.Split(',');
            int worldID = int.Parse(data[0]);
            double amount = double.Parse(data[1], CultureInfo.InvariantCulture);
            float time = float.Parse(data[2], CultureInfo.InvariantCulture);
            CurrencyInfo currencyInfo = new CurrencyInfo();

            currencyInfo.worldID = worldID;
            currencyInfo.coinValue = amount;
            currencyInfo.cumulativeTime = time;

            // Each entry overwrites this flag, so it ends up reflecting only the last world
            // parsed.
            isLackCoin = currencyInfo.coinValue <= 0;

            // A repeated worldID makes Add throw, which stops loading the remaining entries.
            infoDic.Add(worldID, currencyInfo);
        }
    }

    public void Clear()
    {
        PlayerPrefs.SetString(key, "");
    }

    public double GetCoin()
    {
        return GetInfo(MachineMgr.curWorldID).coinValue;
    }

    /// <summary>
    /// Adds coins to the current world (a negative value spends them).
    /// </summary>
    public void AddCoin(double value)
    {
        Tween_AddCoin(value);
    }

    /// <summary>
    /// Adds at once and saves; the counter's animation belongs to the view, which hears
    /// GoldChange (CurrencyType.Cash, old, new).
    /// </summary>
    private void Tween_AddCoin(double value)
    {
        CurrencyInfo info = GetInfo(MachineMgr.curWorldID);
        double old = info.coinValue;
        info.AddCoin(value);
        SaveData();
        Send.SendMsg(SendType.GoldChange, CurrencyType.Cash, old, info.coinValue);
    }

    /// <summary>
    /// Writes every world's coins under key.
    /// </summary>
    public void SaveData()
    {
        List<string> items = new List<string>();
        foreach (CurrencyInfo info in infoDic.Values)
            items.Add(info.worldID + "," + info.coinValue.ToString("R", CultureInfo.InvariantCulture) + "," + info.cumulativeTime.ToString("R", CultureInfo.InvariantCulture));
        PlayerPrefs.SetString(key, string.Join("/", items));
    }

    /// <summary>
    /// Adds diamonds (a negative value spends them) and sends GoldChange (CurrencyType.Diamond,
    /// old, new).
    /// </summary>
    public void AddDiamond(double value)
    {
        double old = Diamond;
        Diamond += value;
        // PlayerPrefs stores only a float, so the saved gems keep float precision, not double.
        PlayerPrefs.SetFloat(DIAMOND_KEY, (float)Diamond);
        PlayerPrefs.Save();

        Send.SendMsg(SendType.GoldChange, CurrencyType.Diamond, old, Diamond);
    }

    /// <summary>
    /// A world with nothing saved starts with no coins.
    /// </summary>
    public CurrencyInfo GetInfo(int worldID)
    {
        CurrencyInfo info;
        if (!infoDic.TryGetValue(worldID, out info))
        {
            info = new CurrencyInfo();
            info.worldID = worldID;
            infoDic.Add(worldID, info);
        }
        return info;
    }

    public void ClearCoin()
    {
        GetInfo(MachineMgr.curWorldID).cumulativeTime = float.MaxValue;
    }
}
