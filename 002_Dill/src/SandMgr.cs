using System.Collections.Generic;
using UnityEngine;

public class SandMgr : Singleton<SandMgr>
{
    /// <summary>
    /// Static, so it is shared by every SandMgr rather than held per instance.
    /// </summary>
    public static int curWorldID = 1;

    /// <summary>
    /// One SandInfo per world ID, looked up through GetInfo.
    /// </summary>
    private Dictionary<int, SandInfo> infoDic;

    public bool excavatorSpeedUp;

    /// <summary>
    /// The excavators' names for this manager and its pile state: the pile to dig, the sand
    /// count last written back, the piles already claimed.
    /// </summary>
    public static SandMgr Ins
    {
        get { return Instance; }
    }

    public SandPileView mSandPileView;
    public float curSandCount;
    public List<SandPileView> copySandPileLst = new List<SandPileView>();

    /// <summary>
    /// One SandInfo per world of RefWorld; a second Init starts again from the saved levels.
    /// </summary>
    public void Init()
    {
        Clear();
        foreach (RefWorld world in RefWorld.cacheMap.Values)
        {
            SandInfo info = new SandInfo();
            info.worldID = world.Index;
            info.InitData();
            infoDic[info.worldID] = info;
        }
        InitMsg();
    }

    public void Clear()
    {
        ClearMsg();
        infoDic = new Dictionary<int, SandInfo>();
        excavatorSpeedUp = false;
        copySandPileLst = new List<SandPileView>();
    }

    private void InitMsg()
    {
        Send.RegisterMsg(SendType.ADUpUse, ADUpUse);
        Send.RegisterMsg(SendType.WorldChange, WorldChange);
        Send.RegisterMsg(SendType.MgrCardAssignChange, MgrCardAssignChange);
        Send.RegisterMsg(SendType.ResearchUnlock, ResearchUnlock);
    }

    private void ClearMsg()
    {
        Send.UnregisterMsg(SendType.ADUpUse, ADUpUse);
        Send.UnregisterMsg(SendType.WorldChange, WorldChange);
        Send.UnregisterMsg(SendType.MgrCardAssignChange, MgrCardAssignChange);
        Send.UnregisterMsg(SendType.ResearchUnlock, ResearchUnlock);
    }

    /// <summary>
    /// All four handlers share the object[] message signature.
    /// objs[0] is the ADUpInfo whose state changed; the excavator one sets excavatorSpeedUp while
    /// in use.
    /// </summary>
    private void ADUpUse(object[] objs)
    {
        ADUpInfo info = objs.Length > 0 ? objs[0] as ADUpInfo : null;
        if (info != null && info.type == ADUpType.ExcavatorUp)
            excavatorSpeedUp = info.state == ADUpState.InUse;
    }

    /// <summary>
    /// objs[0] is the new world ID.
    /// </summary>
    private void WorldChange(object[] objs)
    {
        curWorldID = (int)objs[0];
    }

    private void MgrCardAssignChange(object[] objs)
    {
        GetInfo(curWorldID).RefreshMgrSkillEffect();
    }

    private void ResearchUnlock(object[] objs)
    {
        GetInfo(curWorldID).RefreshResearch();
    }

    public SandInfo GetInfo(int _worldID)
    {
        SandInfo info;
        return infoDic.TryGetValue(_worldID, out info) ? info : null;
    }

    public SandData GetData(SandDataType type)
    {
        return GetInfo(curWorldID).GetData(type);
    }

    /// <summary>
    /// The current world's research multiplier of the skill (1 until one unlocks).
    /// </summary>
    public float GetResearchProfit(ResearchSkillType skill)
    {
        return ResearchMgr.Instance.GetProfit(curWorldID, ResearchArea.Sand, skill);
    }

    public bool CanUpgrade()
    {
        return GetCanUpgradeData() != null;
    }

    public SandData GetCanUpgradeData()
    {
        return GetInfo(curWorldID).GetCanUpgradeData();
    }
}
