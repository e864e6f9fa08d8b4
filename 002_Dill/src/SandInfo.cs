/*
 * Holds one world's sand area: a SandData per RefSand row, keyed by SandDataType and also kept in
 * the base dataList. InitData builds the data, then refreshes the manager-card skill effects and
 * the research multipliers; SandMgr recomputes these for the current world when a card assignment
 * or research unlock message arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SandInfo : BaseAreaInfo
{
    public Dictionary<SandDataType, SandData> dataDic;

    /// <summary>
    /// Fills the key's {0} with the world ID and "_Sand": in InitData, "{0}_" + type becomes
    /// "3_Sand_" + type for world 3.
    /// </summary>
    public override string GetSaveKey(string key)
    {
        return string.Format(key, worldID + "_Sand");
    }

    /// <summary>
    /// Builds one SandData per RefSand row, each at its saved level (or DefaultLv).
    /// </summary>
    public void InitData()
    {
        dataDic = new Dictionary<SandDataType, SandData>();
        dataList = new List<BaseDataInfo>();
        foreach (RefSand refSand in RefSand.cacheMap.Values)
        {
            SandData data = new SandData();
            data.SetData(this, refSand);
            data.dataType = (int)ManagerCardType.Sand;
            data.Init(worldID, GetSaveKey("{0}_" + refSand.SandDataType), refSand.DefaultLv);
            dataDic[refSand.SandDataType] = data;
            dataList.Add(data);
        }
        RefreshMgrSkillEffect();
        RefreshResearch();
    }

    public SandData GetData(SandDataType type)
    {
        SandData data;
        return dataDic.TryGetValue(type, out data) ? data : null;
    }

    /// <summary>
    /// Returns the first data, in dictionary order, whose CanUpgrade is true; null if none can.
    /// </summary>
    public SandData GetCanUpgradeData()
    {
        foreach (SandData data in dataDic.Values)
        {
            if (data.CanUpgrade())
                return data;
        }
        return null;
    }

    public override void RefreshMgrSkillEffect()
    { 
        RefreshMgrSkillEffect(ManagerCardType.Sand);
    }

    /// <summary>
    /// The 2xx research skills belong to the sand area.
    /// </summary>
    public override void RefreshResearch()
    {
        researchMulDic = new Dictionary<ResearchSkillType, float>();
        foreach (ResearchSkillType skill in Enum.GetValues(typeof(ResearchSkillType)))
        {
            // Integer division keeps 200 to 299: 205 / 100 is 2, while 105 gives 1 and is skipped.
            if ((int)skill / 100 == 2)
                researchMulDic[skill] = SandMgr.Instance.GetResearchProfit(skill);
        }
    }
}
