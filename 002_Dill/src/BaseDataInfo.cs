using System;
using System.Collections;
using LorraVia.Bundles.Internal;
using UnityEngine;

/// <summary>
/// Common level state for upgradable things in one world; subclasses supply cost, limits and icons.
/// </summary>
public class BaseDataInfo
{
    public int worldID;

    public string key;

    public int maxLv;

    /// <summary>
    /// The item's kind within its area, as a number (a manager card's ManagerCardType).
    /// </summary>
    public int dataType;

    private int m_lv;

    public int Lv {
        get {
            return m_lv;
        }
        set {
            m_lv = value;
            // Saved under the item's key at every change, so a restart finds the level.
            if (key != null)
                PlayerPrefs.SetInt(key, value);
        }
    }

    public virtual void Init(int _worldID, string _key, int defaultLv)
    {
        worldID = _worldID;

        key = _key;

        m_lv = PlayerPrefs.GetInt(key, 0);

        // Zero counts as never set, so a level already loaded is kept and only a fresh object
        // takes defaultLv.
        if (Lv == 0)
            Lv = defaultLv;

        // Runs after Lv is set so overrides can clamp against maxLv.
        CheckMax();
    }

    public virtual void LvUp(bool isFree = false)
    {
    }

    public virtual void CheckMax()
    {
    }

    public virtual int GetTotalLv()
    {
        return Lv;
    }

    /// <summary>
    /// Seconds a spawned target stays hidden before it is shown again.
    /// </summary>
    private const float SPOWN_FLOOR_MAX_TIME = 0.5f;

    public void TargetSpawn(Transform target, Action action = null)
    {
        float cameraSize = 6f;

        // Runs after SpownFloorMaxTime, so the target reappears only once the spawn delay has
        // passed.
        CoDelegator.Coroutine(After(SPOWN_FLOOR_MAX_TIME, delegate
        {
            foreach (var co in target.GetComponentsInChildren<Collider2D>())
            {
                co.enabled = true;
            }

            foreach (var co in target.GetComponentsInChildren<SpriteRenderer>())
            {
                var col = co.color;

                // Only alpha is restored; the sprite's tint is kept.
                col.a = 1f;

                co.color = col;
            }

            // No world camera is in the build, so the callback follows the reveal.
            if (action != null)
                action();
        }));
    }

    private static IEnumerator After(float seconds, Action action)
    {
        yield return new WaitForSeconds(seconds);
        action();
    }

    /// <summary>
    /// Raises Lv by one, paying GetCost() in coins unless isFree. Refused (false, nothing changes)
    /// at max, or when a paid upgrade cannot be afforded (CanUpgrade false).
    /// </summary>
    protected bool RaiseLv(bool isFree)
    {
        if (isFree ? IsMax() : !CanUpgrade())
            return false;
        if (!isFree)
            CurrencyMgr.Instance.AddCoin(-GetCost());
        Lv++;
        return true;
    }

    /// <summary>
    /// The remote config's upgrade_cost_mul, read before any area starts.
    /// </summary>
    protected static double GetUpgradeCostMul()
    {
        return JsonMgr.Instance.GetJsonInfo().upgrade_cost_mul;
    }

    public virtual double GetCost()
    {
        return default(double);
    }

    public virtual bool IsMax()
    {
        return Lv >= maxLv;
    }

    public virtual bool CanUpgrade()
    {
        return default(bool);
    }

    public virtual string GetIconStr()
    {
        return null;
    }
}
