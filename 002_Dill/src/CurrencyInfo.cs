/*
 * Holds one world's coins in memory only, with nothing saved. AddCoin adds a signed amount, so
 * spending passes a negative value.
 */
using UnityEngine;

public class CurrencyInfo
{
    public int worldID;

    private const string GOLD = "{0}_Gold";

    private double m_gold;

    /// <summary>
    /// The world's coins: the name CurrencyMgr uses for Gold.
    /// </summary>
    public double coinValue {
        get {
            return Gold;
        }
        set {
            Gold = value;
        }
    }

    public float cumulativeTime;

    public double Gold {
        get {
            return m_gold;
        }
        set {
            m_gold = value;
        }
    }

    public void AddCoin(double value)
    {
        Gold += value;
    }
}
