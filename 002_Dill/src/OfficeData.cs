using System;
using UnityEngine;

public class OfficeData : BaseDataInfo
{
    public OfficeInfo officeInfo;

    public RefOffice refOffice;

    public RefOfficeLvCost refOfficeLvCost;

    public override void Init(int _worldID, string _key, int defaultLv)
    {
        base.Init(_worldID, _key, defaultLv);

        refOfficeLvCost = RefOfficeLvCost.GetRef(Lv + 1);
    }

    /// <summary>
    /// Upgrades by one level (paid unless isFree), then loads the next level's cost row and sends
    /// OfficeUpgrade; refused at max or without the coins.
    /// </summary>
    public override void LvUp(bool isFree = false)
    {
        if (!RaiseLv(isFree))
            return;

        refOfficeLvCost = RefOfficeLvCost.GetRef(Lv + 1);

        Send.SendMsg(SendType.OfficeUpgrade, this);
    }

    public void SetData(OfficeInfo _officeInfo, RefOffice _refOffice)
    {
        officeInfo = _officeInfo;

        refOffice = _refOffice;
    }

    public override double GetCost()
    {
        // Zero when there is no next-level cost row (past the last level).
        return refOfficeLvCost != null ? refOfficeLvCost.cost * GetUpgradeCostMul() : 0;
    }

    public override bool CanUpgrade()
    {
        return !IsMax() && CurrencyMgr.Instance.GetCoin() >= GetCost();
    }

    public override void CheckMax()
    {
        maxLv = refOffice.MaxLv;
        if (Lv > maxLv)
            Lv = maxLv;
    }

    public override int GetTotalLv()
    {
        return Lv;
    }

    /// <summary>
    /// The RefOfficeLvCost column named after the type at Lv, times the research multiplier and,
    /// unless includeMgr is false, the manager-card one.
    /// </summary>
    public float GetValue(bool includeMgr = true)
    {
        RefOfficeLvCost row = RefOfficeLvCost.GetRef(Lv);
        if (row == null)
            return 0;
        double value = 0;
        switch (refOffice.OfficeDataType)
        {
            case OfficeDataType.TruckSpeed:
                value = row.TruckSpeed;
                break;
            case OfficeDataType.BrickPrice:
                value = row.BrickPrice;
                break;
            case OfficeDataType.ForkliftSpeed:
                value = row.ForkliftSpeed;
                break;
        }
        string name = refOffice.OfficeDataType.ToString();
        return (float)(value * officeInfo.GetResearchMul(name) * (includeMgr ? officeInfo.GetSkillMul(name) : 1));
    }

    /// <summary>
    /// Puts the office manager cards' effect on the skill named like this item into skillMulDic.
    /// </summary>
    public void RefreshMgrSkillEffect()
    {
        ManagerCardSkill skill;
        if (Enum.TryParse(refOffice.OfficeDataType.ToString(), out skill))
            officeInfo.skillMulDic[skill] = BaseAreaInfo.GetSkillEffect(ManagerCardType.Office, skill);
    }

    /// <summary>
    /// Puts the research profit of the skill named like this item into researchMulDic.
    /// </summary>
    public void RefreshResearchEffect()
    {
        ResearchSkillType skill;
        if (Enum.TryParse(refOffice.OfficeDataType.ToString(), out skill))
            officeInfo.researchMulDic[skill] = OfficeMgr.Instance.GetResearchProfit(skill);
    }

    public bool IsTutorial()
    {
        return default(bool);
    }

    public override string GetIconStr()
    {
        return refOffice.IconStr;
    }
}
