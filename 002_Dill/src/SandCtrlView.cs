using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The excavators of a sand area: as many as the area's ExcavatorCount, made from the excavator
/// prefab, each at its dump point; they start digging at the battle start (Spawn) and follow the
/// sand upgrades, the managers assigned and the excavator boost.
/// </summary>
public class SandCtrlView : MonoBehaviour
{
    public int worldID = 1;
    public SandPileView pile;
    private List<ExcavatorView> excavatorList = new List<ExcavatorView>();
    private bool spawned;

    private void Awake()
    {
        SandMgr.Ins.mSandPileView = pile;
        RefreshExcavator();
        Send.RegisterMsg(SendType.SandUpgrade, SandUpgrade);
        Send.RegisterMsg(SendType.MgrCardAssignChange, SandUpgrade);
        Send.RegisterMsg(SendType.ADUpUse, SandUpgrade);
    }

    private void OnDestroy()
    {
        Send.UnregisterMsg(SendType.SandUpgrade, SandUpgrade);
        Send.UnregisterMsg(SendType.MgrCardAssignChange, SandUpgrade);
        Send.UnregisterMsg(SendType.ADUpUse, SandUpgrade);
    }

    public void Spawn(MonoBehaviour owner, int offset)
    {
        spawned = true;
        for (int i = 0; i < excavatorList.Count; i++)
        {
            excavatorList[i].Init(this, i);
        }
    }

    private void SandUpgrade(object[] objs)
    {
        RefreshExcavator();
    }

    private void RefreshExcavator()
    {
        int count = (int)SandMgr.Instance.GetInfo(worldID).GetData(SandDataType.ExcavatorCount).GetValue();
        while (excavatorList.Count < count)
        {
            ExcavatorView excavator = Instantiate(Resources.Load<GameObject>("View/Maps/ExcavatorView"), transform).GetComponent<ExcavatorView>();
            excavator.transform.localPosition = new Vector3(4.8f * (excavatorList.Count + 1), 0, -4.1f);
            excavatorList.Add(excavator);
            if (spawned)
                excavator.Init(this, excavatorList.Count - 1);
        }

        if (!spawned)
            return;
        foreach (ExcavatorView excavator in excavatorList)
        {
            excavator.RefreshData();
        }
    }

    /// <summary>
    /// The excavator a truck loads at: trucks share the excavators in turn.
    /// </summary>
    public ExcavatorView GetExcavator(int truckIndex)
    {
        return excavatorList[truckIndex % excavatorList.Count];
    }

    public void Recycle(ExcavatorView excavator)
    {
        excavatorList.Remove(excavator);
    }
}
