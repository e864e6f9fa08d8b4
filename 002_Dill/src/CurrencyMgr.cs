using System;
using System.Collections.Generic;
using UnityEngine;

public partial class CurrencyMgr : Singleton<CurrencyMgr>
{
    private const string DIAMOND_KEY = "Diamond";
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

        // When nothing is saved, the dictionary stays empty and GetCoin or GetInfo will throw.
        if (string.IsNullOrEmpty(allCurrency) == true) return;

        // Saved text holds "worldID,coins,time" entries joined by '/', e.g. "1,250,12.5/2,0,3".
        var itemPair = allCurrency.Split('/');

        foreach (var item in itemPair)
        {
            var data = item.Split(',');
            int worldID = int.Parse(data[0]);
            double amount = double.Parse(data[1]);
            float time = float.Parse(data[2]);
            CurrencyInfo currencyInfo = new CurrencyInfo();

            currencyInfo.worldID = worldID;
            currencyInfo.coinValue = amount;
            currencyInfo.cumulativeTime = time;

            // Each entry overwrites this flag, so it ends up reflecting only the last world
            // parsed.
            UIManager.instance.isLackCoin = currencyInfo.coinValue <= 0;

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
        return infoDic[UIManager.instance.worldID].coinValue;
    }

    public void AddCoin(double value)
    {
        // While a coin tween is running, the added amount is dropped, not queued.
        if (IsCoinRunning)
            return;
        Tween_AddCoin(value);
    }

    public void AddDiamond(double value)
    {
        Diamond += value;
        // PlayerPrefs stores only a float, so the saved gems keep float precision, not double.
        PlayerPrefs.SetFloat(DIAMOND_KEY, (float)Diamond);
        PlayerPrefs.Save();

        Events.DiamondChanged.Publish(Diamond);
    }

    public CurrencyInfo GetInfo(int worldID)
    {
        return infoDic[worldID];
    }

    public void ClearCoin()
    {
        infoDic[UIManager.instance.worldID].cumulativeTime = float.MaxValue;
    }
}
