using System.Collections.Generic;
using UnityEngine;

public class SandMgr : Singleton<SandMgr>
{
    /// <summary>
    /// Static, so it is shared by every SandMgr rather than held per instance.
    /// </summary>
    public static int curWorldID;

    /// <summary>
    /// One SandInfo per world ID, looked up through GetInfo.
    /// </summary>
    private Dictionary<int, SandInfo> infoDic;

    public bool excavatorSpeedUp;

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

    /// <summary>
    /// All four handlers share the object[] message signature.
    /// </summary>
    private void ADUpUse(object[] objs)
    {

    }

    private void WorldChange(object[] objs)
    {

    }

    private void MgrCardAssignChange(object[] objs)
    {

    }

    private void ResearchUnlock(object[] objs)
    {

    }

    public SandInfo GetInfo(int _worldID)
    {
        return null;
    }

    public SandData GetData(SandDataType type)
    {
        return null;
    }

    public float GetResearchProfit(ResearchSkillType skill)
    {
        return default;
    }

    public bool CanUpgrade()
    {
        return default;
    }

    public SandData GetCanUpgradeData()
    {
        return null;
    }
}
