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

        refAutoAreaLvCost = RefAutoAreaLvCost.GetRef(Lv + 1);
    }

    /// <summary>
    /// Upgrades by one level (paid unless isFree), then loads the next level's cost row and sends
    /// AutoAreaUpgrade; refused at max or without the coins.
    /// </summary>
    public override void LvUp(bool isFree = false)
    {
        if (!RaiseLv(isFree))
            return;

        refAutoAreaLvCost = RefAutoAreaLvCost.GetRef(Lv + 1);

        Send.SendMsg(SendType.AutoAreaUpgrade, this);
    }

    public void SetData(AutoAreaInfo _areaInfo, RefAutoArea _refAutoArea)
    {
        areaInfo = _areaInfo;

        refAutoArea = _refAutoArea;
    }

    /// <summary>
    /// Zero when no cost table is loaded, such as past the last level.
    /// </summary>
    public override double GetCost()
    {
        return refAutoAreaLvCost != null ? refAutoAreaLvCost.cost * GetUpgradeCostMul() : 0;
    }

    public override bool CanUpgrade()
    {
        return !IsMax() && CurrencyMgr.Instance.GetCoin() >= GetCost();
    }

    public override void CheckMax()
    {
        maxLv = refAutoArea.MaxLv;
        if (Lv > maxLv)
            Lv = maxLv;
    }

    public override int GetTotalLv()
    {
        return Lv;
    }

    /// <summary>
    /// The RefAutoAreaLvCost column named after the type at Lv, times the research multiplier
    /// (AutoAreaSpeed, AutoAreaCapacity) and, unless includeMgr is false, the manager-card one.
    /// </summary>
    public float GetValue(bool includeMgr = true)
    {
        RefAutoAreaLvCost row = RefAutoAreaLvCost.GetRef(Lv);
        if (row == null)
            return 0;
        double value = 0;
        string research = null;
        string skill = null;
        switch (refAutoArea.AutoAreaDataType)
        {
            case AutoAreaDataType.RigSpeed:
                value = row.RigSpeed;
                research = ResearchSkillType.AutoAreaSpeed.ToString();
                break;
            case AutoAreaDataType.RigCapacity:
                value = row.RigCapacity;
                research = ResearchSkillType.AutoAreaCapacity.ToString();
                // The AutoArea card's Capacity skill fills the rigs more.
                skill = ManagerCardSkill.Capacity.ToString();
                break;
        }
        string name = refAutoArea.AutoAreaDataType.ToString();
        return (float)(value * areaInfo.GetResearchMul(research) * (includeMgr ? areaInfo.GetSkillMul(skill ?? name) : 1));
    }

    public override string GetIconStr()
    {
        return refAutoArea.IconStr;
    }
}
