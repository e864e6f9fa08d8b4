using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Single shared instance through Singleton; groupDic holds one ResearchGroup per world ID.
/// </summary>
public class ResearchMgr : Singleton<ResearchMgr>
{
    private Dictionary<int, ResearchGroup> groupDic;

    public void Init()
    {
    }

    public void Clear()
    {
       
    }

    private void InitMsg()
    {
    
    }

    private void ClearMsg()
    {
        
    }

    public void m_Update()
    {

    }

    public ResearchGroup GetGroup(int worldID)
    {

        return null;
    }

    public ResearchInfo GetInfo(int worldID, int index)
    {
        return null;
    }

    public float GetProfit(int worldID, ResearchArea area, ResearchSkillType skill)
    {
        return 0;
    }

    public bool CheckResearchUnlock(int worldID, int index)
    {
        return default;
    }

    /// <summary>
    /// Takes the world ID first, then area and skill, matching the lookups on ResearchGroup and
    /// ResearchAreaGroup.
    /// </summary>
    public ResearchInfo GetLockInfoWithSkill(int _worldID, ResearchArea _area, ResearchSkillType _skill)
    {
        return null;
    }
}
