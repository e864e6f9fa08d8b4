using UnityEngine;
using UnityEngine.EventSystems;

public class AutoAreaData : BaseDataInfo
{
    public AutoAreaInfo areaInfo;

    public RefAutoArea refAutoArea;

    public RefAutoAreaLvCost refAutoAreaLvCost;

    public override void Init(int _worldID, string _key, int defaultLv)
    {
        base.Init(_worldID, _key, defaultLv);
    }

    /// <summary>
    /// Loads the tables for the next level only; Lv itself is not raised here, so the caller must
    /// raise it to keep both in step.
    /// </summary>
    public override void LvUp(bool isFree = false)
    {
        // Keys are the area key plus the target level, e.g. key "A" at Lv 3 looks up "A_4".
        refAutoArea = Factory.Get<RefAutoAreaFactory>().GetValue(key + "_" + (Lv + 1));

        refAutoAreaLvCost = Factory.Get<RefAutoAreaLvCostFactory>().GetValue(key + "_" + (Lv + 1));
    }

    public void SetData(AutoAreaInfo _areaInfo, RefAutoArea _refAutoArea)
    {
        areaInfo = _areaInfo;

        refAutoArea = _refAutoArea;
    }

    /// <summary>
    /// Zero when no cost table is loaded, such as before the first LvUp or past the last level.
    /// </summary>
    public override double GetCost()
    {
        return refAutoAreaLvCost != null ? refAutoAreaLvCost.cost : 0;
    }

    public override void CheckMax()
    {
    }

    public override int GetTotalLv()
    {
        return Lv;
    }

    public float GetValue(bool includeMgr = true)
    {
        return default(float);
    }

    public override string GetIconStr()
    {
        return null;
    }
}
