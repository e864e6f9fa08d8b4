using UnityEngine;

public class OfficeData : BaseDataInfo
{
    public OfficeInfo officeInfo;

    public RefOffice refOffice;

    public RefOfficeLvCost refOfficeLvCost;

    public override void Init(int _worldID, string _key, int defaultLv)
    {
        base.Init(_worldID, _key, defaultLv);
    }

    /// <summary>
    /// Loads the next level's office tables without raising Lv, using key plus Lv + 1.
    /// </summary>
    public override void LvUp(bool isFree = false)
    {
        refOffice = Factory.Get<RefOfficeFactory>().GetValue(key + "_" + (Lv + 1));

        refOfficeLvCost = Factory.Get<RefOfficeLvCostFactory>().GetValue(key + "_" + (Lv + 1));
    }

    public void SetData(OfficeInfo _officeInfo, RefOffice _refOffice)
    {
        officeInfo = _officeInfo;

        refOffice = _refOffice;
    }

    public override double GetCost()
    {
        // Zero when the next-level cost row was not found or LvUp has not run.
        return refOfficeLvCost != null ? refOfficeLvCost.cost : 0;
    }

    public override bool CanUpgrade()
    {
        return default(bool);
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

    public bool IsTutorial()
    {
        return default(bool);
    }

    public override string GetIconStr()
    {
        return null;
    }
}
