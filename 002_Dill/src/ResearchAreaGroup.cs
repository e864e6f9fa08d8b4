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

    /// <summary>
    /// The RefResearch rows of this area, by step.
    /// </summary>
    public void Init()
    {
        stepDic = new Dictionary<int, List<ResearchInfo>>();
        maxStep = 0;
        foreach (RefResearch refResearch in RefResearch.cacheMap.Values)
        {
            if (refResearch.ResearchArea != area)
                continue;
            ResearchInfo info = new ResearchInfo();
            info.area = this;
            info.refResearch = refResearch;
            info.Init();
            if (!stepDic.ContainsKey(refResearch.Step))
                stepDic[refResearch.Step] = new List<ResearchInfo>();
            stepDic[refResearch.Step].Add(info);
            maxStep = Mathf.Max(maxStep, refResearch.Step);
        }
    }

    public void m_Update()
    {
        foreach (List<ResearchInfo> list in stepDic.Values)
            foreach (ResearchInfo info in list)
                info.m_Update();
    }

    public List<ResearchInfo> GetInfoList(int step)
    {
        List<ResearchInfo> list;
        return stepDic.TryGetValue(step, out list) ? list : null;
    }

    public ResearchInfo GetInfo(int step, int index)
    {
        List<ResearchInfo> list = GetInfoList(step);
        return list != null && index < list.Count ? list[index] : null;
    }

    /// <summary>
    /// The profits of the unlocked researches with the skill, multiplied; 1 when there is none.
    /// </summary>
    public float GetProfit(ResearchSkillType skill)
    {
        float profit = 1f;
        foreach (List<ResearchInfo> list in stepDic.Values)
            foreach (ResearchInfo info in list)
                profit *= info.GetSkilProfit(skill);
        return profit;
    }

    /// <summary>
    /// A research found running (or run out) is the group's current one again.
    /// </summary>
    public void RefreshState()
    {
        foreach (List<ResearchInfo> list in stepDic.Values)
            foreach (ResearchInfo info in list)
            {
                info.RefrshState();
                if (info.state == ResearchState.Researching || info.state == ResearchState.ResearchComplete)
                    group.SetResearch(info);
            }
    }

    /// <summary>
    /// The first research, by step, that has the skill and is not unlocked yet.
    /// </summary>
    public ResearchInfo GetLockInfoWithSkill(ResearchSkillType _skill)
    {
        for (int step = 0; step <= maxStep; step++)
        {
            List<ResearchInfo> list = GetInfoList(step);
            if (list == null)
                continue;
            foreach (ResearchInfo info in list)
                if (!info.IsUnlock && info.skillTypeList.Contains(_skill))
                    return info;
        }
        return null;
    }
}
