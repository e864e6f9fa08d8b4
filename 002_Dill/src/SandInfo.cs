using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sand area data for one world, with one SandData per SandDataType in dataDic.
/// </summary>
public class SandInfo : BaseAreaInfo
{
    public Dictionary<SandDataType, SandData> dataDic;

    public override string GetSaveKey(string key)
    {
        return default;
    }

    public SandData GetData(SandDataType type)
    {
        return null;
    }

    public SandData GetCanUpgradeData()
    {
        return null;
    }

    public override void RefreshMgrSkillEffect()
    { 
        
    }

    public override void RefreshResearch()
    {
        
    }
}
