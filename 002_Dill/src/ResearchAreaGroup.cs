using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One research area inside a ResearchGroup; stepDic maps each step number to the entries at that
/// step, alongside maxStep.
/// </summary>
public class ResearchAreaGroup {
    public ResearchArea area;
    public ResearchGroup group;
    public int maxStep;
    public Dictionary<int, List<ResearchInfo>> stepDic;

    public void Init()
    {
        
    }

    public void m_Update()
    {
        
    }

    public List<ResearchInfo> GetInfoList(int step)
    {
        return null;
    }

    public ResearchInfo GetInfo(int step, int index)
    {
        return null;
    }

    public float GetProfit(ResearchSkillType skill)
    {
        return default;
    }

    public void RefreshState()
    {
        
    }

    public ResearchInfo GetLockInfoWithSkill(ResearchSkillType _skill)
    {
        return null;
    }
}
