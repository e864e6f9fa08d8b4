/*
 * Holds one world's research tree: a ResearchAreaGroup per ResearchArea, each keyed by step, plus
 * curResearch, the world's single running research. Init builds every area before RefreshState,
 * and area groups call SetResearch while refreshing, so a running or finished research becomes
 * current again after loading. Index lookups scan every area, while profit and lock queries go to
 * one area's group.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResearchGroup {
    public int worldID;
    public Dictionary<ResearchArea, ResearchAreaGroup> areaDic;
    /// <summary>
    /// Null when no research runs; StartResearch refuses while it is set, and CleanResearch clears
    /// it only for the research that holds it.
    /// </summary>
    public ResearchInfo curResearch;

    /// <summary>
    /// One area group per ResearchArea; the states are derived once every research exists, since
    /// conditions may name a research of another area.
    /// </summary>
    public void Init()
    {
        areaDic = new Dictionary<ResearchArea, ResearchAreaGroup>();
        foreach (ResearchArea area in System.Enum.GetValues(typeof(ResearchArea)))
        {
            ResearchAreaGroup areaGroup = new ResearchAreaGroup();
            areaGroup.area = area;
            areaGroup.group = this;
            areaGroup.Init();
            areaDic[area] = areaGroup;
        }
        RefreshState();
    }

    public void m_Update()
    {
        foreach (ResearchAreaGroup areaGroup in areaDic.Values)
            areaGroup.m_Update();
    }

    public ResearchAreaGroup GetAreaGroup(ResearchArea area)
    {
        return areaDic[area];
    }

    /// <summary>
    /// Scans every area and step in turn; null when no research has the index.
    /// </summary>
    public ResearchInfo GetInfo(int index)
    {
        foreach (ResearchAreaGroup areaGroup in areaDic.Values)
            foreach (List<ResearchInfo> list in areaGroup.stepDic.Values)
                foreach (ResearchInfo info in list)
                    if (info.refResearch.Index == index)
                        return info;
        return null;
    }

    public float GetProfit(ResearchArea area, ResearchSkillType skill)
    {
        return GetAreaGroup(area).GetProfit(skill);
    }

    public void RefreshState()
    {
        foreach (ResearchAreaGroup areaGroup in areaDic.Values)
            areaGroup.RefreshState();
    }

    public void SetResearch(ResearchInfo _info)
    {
        curResearch = _info;
    }

    public void CleanResearch(ResearchInfo _info)
    {
        if (curResearch == _info)
            curResearch = null;
    }

    public ResearchInfo GetLockInfoWithSkill(ResearchArea _area, ResearchSkillType _skill)
    {
        return GetAreaGroup(_area).GetLockInfoWithSkill(_skill);
    }
}
