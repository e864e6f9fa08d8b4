using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The line the trains wait along: its slots (child transforms Point_0, Point_1 …), its points and
/// its world; it registers its world root by world id.
/// </summary>
public class ConveyorCtrlView : MonoBehaviour
{
    public int worldID = 1;

    public ConveyorConfig config = new ConveyorConfig();

    public List<ConveyorPoint> pointList = new List<ConveyorPoint>();

    public List<ConveyorPoint> endPointList = new List<ConveyorPoint>();

    public E_MachineType machineType = E_MachineType.T1;

    private void Awake()
    {
        TrackAnchorMgr.INS.PlayerTf[worldID.ToString()] = transform;
    }

    public Transform GetPoint(int index)
    {
        return transform.Find("Point_" + index);
    }

    public int GetStackTypeCount()
    {
        return config.maxTrainCount;
    }

    /// <summary>
    /// Whether a point can run: it has something to take in.
    /// </summary>
    public bool CanStart(ConveyorPoint point)
    {
        return point.FromTypeID > 0;
    }

    public void RefreshEquipState()
    {
        foreach (TrainCtrlView trainCtrl in GetComponentsInChildren<TrainCtrlView>())
            trainCtrl.CheckFull();
    }

    /// <summary>
    /// Puts the waiting trains (and so their carriages) back in their slots.
    /// </summary>
    public void CheckCarriageView()
    {
        foreach (TrainCtrlView trainCtrl in GetComponentsInChildren<TrainCtrlView>())
            trainCtrl.RefreshTrainPos();
    }
}
