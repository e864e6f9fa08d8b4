using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Research for one world: worldID identifies it, areaDic holds one ResearchAreaGroup per
/// ResearchArea, and curResearch is the entry in progress.
/// </summary>
public class ResearchGroup {
    public int worldID;
    public Dictionary<ResearchArea, ResearchAreaGroup> areaDic;
    public ResearchInfo curResearch;

    public void Init()
    {
        
    }

    public void m_Update()
    {

    }

    public ResearchAreaGroup GetAreaGroup(ResearchArea area)
    {
        return null;
    }

    public ResearchInfo GetInfo(int index)
    {
        return null;
    }

    public float GetProfit(ResearchArea area, ResearchSkillType skill)
    {
        return default;
    }

    public void RefreshState()
    {

    }

    public void SetResearch(ResearchInfo _info)
    {

    }

    public void CleanResearch(ResearchInfo _info)
    {

    }

    public ResearchInfo GetLockInfoWithSkill(ResearchArea _area, ResearchSkillType _skill)
    {
        return null;
    }
}
