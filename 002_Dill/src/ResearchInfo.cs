using System.Collections.Generic;
using UnityEngine;

public class ResearchInfo
{
    /// <summary>
    /// Despite its name, this holds the owning ResearchAreaGroup, not a ResearchArea value.
    /// </summary>
    public ResearchAreaGroup area;
    public RefResearch refResearch;
    public ResearchState state;
    /// <summary>
    /// Composite format with two placeholders; string.Format needs both arguments or throws
    /// FormatException.
    /// </summary>
    private const string RESEARCH_UNLOCK_KEY = "{0}_{1}_ResearchUnlock";
    private bool m_isUnlock;
    public bool IsUnlock
    {
        get;
        set;
    }

    /// <summary>
    /// Same two-placeholder shape as the unlock key, ending in ResearchTime instead.
    /// </summary>
    private const string RESEARCH_TIME_KEY = "{0}_{1}_ResearchTime";
    private long m_ResearchTime;
    /// <summary>
    /// Held as long, matching the long time stamp fields below.
    /// </summary>
    public long ResearchTime
    {
        get;
        set;
    }

    public List<ResearchInfo> conditionsList;
    public List<ResearchSkillType> skillTypeList;
    private long curTimeStamp;
    private long needTime;
    private float progress;
    private float curCheckTime;
    private float maxCheckTime;
    private int perMinuteCost;

    public void Init()
    {

    }

    public void m_Update()
    {

    }

    private void CheckCondition()
    {

    }

    private void CheckSkill()
    {

    }

    public float GetSkilProfit(ResearchSkillType skill)
    {
        return default;
    }

    public void RefrshState()
    {

    }

    public float GetTimeProgress()
    {
        return default;
    }

    public long GetNeedTime()
    {
        return default;
    }

    public void StartResearch()
    {

    }

    public void CheckTime()
    {

    }

    public int GetSkipCost()
    {
        return default;
    }

    public void Skip()
    {

    }

    public void ReduceTime()
    {

    }

    public void Unlock()
    {

    }

    private bool IsCurWorld()
    {
        return default;
    }

    /// <summary>
    /// 研究金额消耗
    /// </summary>
    public double GetResearchCost()
    {
        return default;
    }
}
