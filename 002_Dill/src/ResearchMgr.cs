/*
 * Owns one ResearchGroup per RefWorld row, keyed by world index, and forwards per-world queries to
 * it. Init clears and rebuilds every group, so each world's state is read again from the saved
 * prefs; m_Update ticks every group.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResearchMgr : Singleton<ResearchMgr>
{
    private Dictionary<int, ResearchGroup> groupDic;

    public void Init()
    {
        Clear();
        foreach (RefWorld world in RefWorld.cacheMap.Values)
        {
            ResearchGroup group = new ResearchGroup();
            group.worldID = world.Index;
            group.Init();
            groupDic[group.worldID] = group;
        }
        InitMsg();
    }

    public void Clear()
    {
        ClearMsg();
        groupDic = new Dictionary<int, ResearchGroup>();
    }

    private void InitMsg()
    {
    
    }

    private void ClearMsg()
    {
        
    }

    public void m_Update()
    {
        foreach (ResearchGroup group in groupDic.Values)
            group.m_Update();
    }

    public ResearchGroup GetGroup(int worldID)
    {
        ResearchGroup group;
        // Null for a world index that has no group.
        return groupDic.TryGetValue(worldID, out group) ? group : null;
    }

    public ResearchInfo GetInfo(int worldID, int index)
    {
        return GetGroup(worldID).GetInfo(index);
    }

    /// <summary>
    /// The multiplier of the skill in the world's area: 1 until a research that has it unlocks.
    /// </summary>
    public float GetProfit(int worldID, ResearchArea area, ResearchSkillType skill)
    {
        return GetGroup(worldID).GetProfit(area, skill);
    }

    /// <summary>
    /// Reads the saved unlock flag of the research with that index in that world.
    /// </summary>
    public bool CheckResearchUnlock(int worldID, int index)
    {
        return GetInfo(worldID, index).IsUnlock;
    }

    /// <summary>
    /// The first research of that area, by step, that carries the skill and is not unlocked yet;
    /// null when there is none.
    /// </summary>
    public ResearchInfo GetLockInfoWithSkill(int _worldID, ResearchArea _area, ResearchSkillType _skill)
    {
        return GetGroup(_worldID).GetLockInfoWithSkill(_area, _skill);
    }
}
