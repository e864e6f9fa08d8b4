using TigerForge;
using UnityEngine;
/// <summary>
/// Data that exists temporarily while playing
/// </summary>

public class MachineData : BaseDataInfo
{
    public MachineInfo machineInfo;

    public RefMachine refMachine;

    public RefMachineLvCost refMachineLvCost;

    public override void Init(int _worldID, string _key, int defaultLv)
    {
        base.Init(_worldID, _key, defaultLv);
    }

    /// <summary>
    /// Loads the next level's machine tables without raising Lv; keys look like "M_5" for key "M"
    /// at Lv 4.
    /// </summary>
    public override void LvUp(bool isFree = false)
    {
        refMachine = Factory.Get<RefMachineFactory>().GetValue(key + "_" + (Lv + 1));

        refMachineLvCost =  Factory.Get<RefMachineLvCostFactory>().GetValue(key + "_" + (Lv + 1));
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
        return refMachineLvCost != null ? refMachineLvCost.cost : 0;
    }

    public override bool CanUpgrade()
    {
        return default(bool);
    }

    public bool ResearchLimit()
    {
        return default(bool);
    }

    public ResearchSkillType GetLimitType()
    {
        return default(ResearchSkillType);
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
