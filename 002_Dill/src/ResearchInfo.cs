using System;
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
        get { return m_isUnlock; }
        set
        {
            m_isUnlock = value;
            PlayerPrefs.SetInt(string.Format(RESEARCH_UNLOCK_KEY, area.group.worldID, refResearch.Index), value ? 1 : 0);
        }
    }

    /// <summary>
    /// Same two-placeholder shape as the unlock key, ending in ResearchTime instead.
    /// </summary>
    private const string RESEARCH_TIME_KEY = "{0}_{1}_ResearchTime";
    private long m_ResearchTime;
    /// <summary>
    /// Held as long, matching the long time stamp fields below: the time stamp (seconds) at which
    /// the running research is done; 0 when none runs.
    /// </summary>
    public long ResearchTime
    {
        get { return m_ResearchTime; }
        set
        {
            m_ResearchTime = value;
            PlayerPrefs.SetString(string.Format(RESEARCH_TIME_KEY, area.group.worldID, refResearch.Index), value.ToString());
        }
    }

    public List<ResearchInfo> conditionsList;
    public List<ResearchSkillType> skillTypeList;
    private long curTimeStamp;
    private long needTime;
    private float progress;
    private float curCheckTime;
    private float maxCheckTime;
    private int perMinuteCost;

    /// <summary>
    /// Reads the saved state; the clock starts at the real time, so a research runs on while the
    /// game is off.
    /// </summary>
    public void Init()
    {
        m_isUnlock = PlayerPrefs.GetInt(string.Format(RESEARCH_UNLOCK_KEY, area.group.worldID, refResearch.Index), 0) == 1;
        long.TryParse(PlayerPrefs.GetString(string.Format(RESEARCH_TIME_KEY, area.group.worldID, refResearch.Index), "0"), out m_ResearchTime);
        curTimeStamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        maxCheckTime = 1f;
        perMinuteCost = 2;
        CheckSkill();
    }

    /// <summary>
    /// While researching, the clock moves on by maxCheckTime at each check.
    /// </summary>
    public void m_Update()
    {
        if (state != ResearchState.Researching && state != ResearchState.ResearchComplete)
            return;
        curCheckTime += Time.deltaTime;
        if (curCheckTime < maxCheckTime)
            return;
        curCheckTime -= maxCheckTime;
        ReduceTime();
        CheckTime();
    }

    /// <summary>
    /// Conditions: the indexes of the researches of this world that must be unlocked first,
    /// comma separated.
    /// </summary>
    private void CheckCondition()
    {
        conditionsList = new List<ResearchInfo>();
        if (string.IsNullOrEmpty(refResearch.Conditions))
            return;
        foreach (string index in refResearch.Conditions.Split(','))
            conditionsList.Add(area.group.GetInfo(int.Parse(index)));
    }

    /// <summary>
    /// ResearchSkills: ResearchSkillType names, comma separated.
    /// </summary>
    private void CheckSkill()
    {
        skillTypeList = new List<ResearchSkillType>();
        if (string.IsNullOrEmpty(refResearch.ResearchSkills))
            return;
        foreach (string skill in refResearch.ResearchSkills.Split(','))
            skillTypeList.Add((ResearchSkillType)Enum.Parse(typeof(ResearchSkillType), skill.Trim()));
    }

    /// <summary>
    /// The multiplier this research gives the skill: its Profit once unlocked, else 1.
    /// </summary>
    public float GetSkilProfit(ResearchSkillType skill)
    {
        return IsUnlock && skillTypeList.Contains(skill) ? refResearch.Profit : 1f;
    }

    public void RefrshState()
    {
        if (conditionsList == null)
            CheckCondition();
        if (IsUnlock)
            state = ResearchState.Unlock;
        else if (ResearchTime > 0)
            state = curTimeStamp >= ResearchTime ? ResearchState.ResearchComplete : ResearchState.Researching;
        else if (conditionsList.TrueForAll(info => info.IsUnlock))
            state = ResearchState.CanUnlock;
        else
            state = ResearchState.Lock;
        needTime = GetNeedTime();
        progress = GetTimeProgress();
    }

    public float GetTimeProgress()
    {
        return 1f - (float)GetNeedTime() / refResearch.Time;
    }

    /// <summary>
    /// Seconds left while researching; the whole time before it starts; 0 when done.
    /// </summary>
    public long GetNeedTime()
    {
        if (IsUnlock)
            return 0;
        if (ResearchTime > 0)
            return Math.Max(0, ResearchTime - curTimeStamp);
        return refResearch.Time;
    }

    /// <summary>
    /// Pays the coin cost and runs for Time seconds; only one research at a time runs in a world,
    /// and only the current world's coins pay.
    /// </summary>
    public void StartResearch()
    {
        if (state != ResearchState.CanUnlock || area.group.curResearch != null || !IsCurWorld())
            return;
        if (CurrencyMgr.Instance.GetCoin() < GetResearchCost())
            return;
        CurrencyMgr.Instance.AddCoin(-GetResearchCost());
        curTimeStamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        curCheckTime = 0;
        ResearchTime = curTimeStamp + refResearch.Time;
        area.group.SetResearch(this);
        RefrshState();
    }

    /// <summary>
    /// Once no time is left, the research completes and unlocks.
    /// </summary>
    public void CheckTime()
    {
        needTime = GetNeedTime();
        progress = GetTimeProgress();
        if (needTime > 0)
            return;
        state = ResearchState.ResearchComplete;
        Unlock();
    }

    /// <summary>
    /// Diamonds for the remaining minutes, a started minute counting whole.
    /// </summary>
    public int GetSkipCost()
    {
        return (int)Math.Ceiling(GetNeedTime() / 60f) * perMinuteCost;
    }

    /// <summary>
    /// Completes the running research at once for GetSkipCost diamonds; refused without them.
    /// </summary>
    public void Skip()
    {
        if (state != ResearchState.Researching)
            return;
        int cost = GetSkipCost();
        if (CurrencyMgr.Instance.Diamond < cost)
            return;
        CurrencyMgr.Instance.AddDiamond(-cost);
        Unlock();
    }

    /// <summary>
    /// One check's worth of time has passed.
    /// </summary>
    public void ReduceTime()
    {
        curTimeStamp += (long)maxCheckTime;
    }

    /// <summary>
    /// Saves the unlock, frees the world for the next research, lets the researches that wait for
    /// this one be started, and tells the areas (ResearchUnlock).
    /// </summary>
    public void Unlock()
    {
        IsUnlock = true;
        ResearchTime = 0;
        area.group.CleanResearch(this);
        area.group.RefreshState();
        Send.SendMsg(SendType.ResearchUnlock, this);
    }

    private bool IsCurWorld()
    {
        return area.group.worldID == MachineMgr.curWorldID;
    }

    /// <summary>
    /// 研究金额消耗
    /// </summary>
    public double GetResearchCost()
    {
        return refResearch.Cost;
    }
}
