using System;
using UnityEngine;

/// <summary>
/// Common level state for upgradable things in one world; subclasses supply cost, limits and icons.
/// </summary>
public class BaseDataInfo
{
    public int worldID;

    public string key;

    public int maxLv;

    private int m_lv;

    public int Lv {
        get {
            return m_lv;
        }
        set {
            m_lv = value;
        }
    }

    public virtual void Init(int _worldID, string _key, int defaultLv)
    {
        worldID = _worldID;

        key = _key;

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

    public void TargetSpawn(Transform target, Action action = null)
    {
        float cameraSize = 6f;

        // Runs after SpownFloorMaxTime, so the target reappears only once the spawn delay has
        // passed.
        FightManager.battleEvent.AddEvent(delegate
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

            // The callback runs through the camera move, so it follows the zoom rather than the
            // reveal.
            FightManager.Inst.worldController.ZoomInMoveOut(target.position, cameraSize, action);
        }, FightManager.Inst.Config.SpownFloorMaxTime);
    }

    public virtual double GetCost()
    {
        return default(double);
    }

    public virtual bool IsMax()
    {
        return default(bool);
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
