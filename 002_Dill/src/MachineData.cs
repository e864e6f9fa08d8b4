using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Data that exists temporarily while playing
/// </summary>

public class MachineData : BaseDataInfo
{
    public MachineInfo machineInfo;

    public RefMachine refMachine;

    public RefMachineLvCost refMachineLvCost;

    /// <summary>
    /// The machines of every world (MachineMgr holds them).
    /// </summary>
    public static List<MachineInfo> machineList
    {
        get { return MachineMgr.Instance.GetInfoList(); }
    }

    public static int skillUnlockID2;

    public static int skillUnlockID3;

    /// <summary>
    /// The entrance whose crane clip played last.
    /// </summary>
    public static int lastProductIndex = -1;

    public override void Init(int _worldID, string _key, int defaultLv)
    {
        base.Init(_worldID, _key, defaultLv);

        refMachineLvCost = RefMachineLvCost.GetRef(Lv + 1);
    }

    /// <summary>
    /// Upgrades by one level (paid unless isFree), then loads the next level's cost row and sends
    /// MachineUpgrade; refused at max or without the coins.
    /// </summary>
    public override void LvUp(bool isFree = false)
    {
        if (!RaiseLv(isFree))
            return;

        refMachineLvCost = RefMachineLvCost.GetRef(Lv + 1);

        Send.SendMsg(SendType.MachineUpgrade, this);
    }

    public void SetData(MachineInfo _machineInfo, RefMachine _refMachine)
    {
        machineInfo = _machineInfo;

        refMachine = _refMachine;
    }

    /// <summary>
    /// Returns zero when no cost table exists, which also covers a missing next-level row.
    /// </summary>
    public override double GetCost()
    {
        return refMachineLvCost != null ? refMachineLvCost.cost * GetUpgradeCostMul() : 0;
    }

    public override bool CanUpgrade()
    {
        return !IsMax() && !ResearchLimit() && CurrencyMgr.Instance.GetCoin() >= GetCost();
    }

    /// <summary>
    /// True while the research that unlocks this item (GetLimitType) is not done.
    /// </summary>
    public bool ResearchLimit()
    {
        return ResearchMgr.Instance.GetLockInfoWithSkill(worldID, ResearchArea.Factory, GetLimitType()) != null;
    }

    public ResearchSkillType GetLimitType()
    {
        switch (refMachine.MachineDataType)
        {
            case MachineDataType.ProductSpeed:
                return ResearchSkillType.UnlockProduct;
            case MachineDataType.ForkliftCount:
                return ResearchSkillType.UnlockForklift;
        }
        return ResearchSkillType.None;
    }

    public override void CheckMax()
    {
        maxLv = refMachine.MaxLv;
        if (Lv > maxLv)
            Lv = maxLv;
    }

    public override int GetTotalLv()
    {
        return Lv;
    }

    /// <summary>
    /// The RefMachineLvCost column named after the type at Lv, times the research multiplier and,
    /// unless includeMgr is false, the manager-card one. MachineLv has no column: its value is Lv.
    /// </summary>
    public float GetValue(bool includeMgr = true)
    {
        RefMachineLvCost row = RefMachineLvCost.GetRef(Lv);
        if (row == null)
            return 0;
        double value = Lv;
        switch (refMachine.MachineDataType)
        {
            case MachineDataType.ProductSpeed:
                value = row.ProductSpeed;
                break;
            case MachineDataType.ForkliftCount:
                value = row.ForkliftCount;
                break;
            case MachineDataType.ForkliftCapacity:
                value = row.ForkliftCapacity;
                break;
            case MachineDataType.StationCapacity:
                value = row.Station1Capacity;
                break;
        }
        string name = refMachine.MachineDataType.ToString();
        return (float)(value * machineInfo.GetResearchMul(name) * (includeMgr ? machineInfo.GetSkillMul(name) : 1));
    }

    public bool IsTutorial()
    {
        return default(bool);
    }

    public override string GetIconStr()
    {
        return refMachine.IconStr;
    }
}
