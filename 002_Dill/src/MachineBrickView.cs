/*
 * Moves one produced brick along its entrance's path points and, when its timer runs out, has the
 * machine produce an item, adds landscape points and returns itself to the pool. Init binds it to
 * a MachineEntranceView and parents a reused brick object under that entrance. Use must follow
 * Init, because it sets the start point and the timers that m_Update reads. Each m_Update either
 * finishes the brick or lerps it one step toward the next point.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class MachineBrickView
{
    /// <summary>
    /// Clears the timers and links before pooling. The brick GameObject is kept, so a later Init
    /// reparents it instead of making a new one.
    /// </summary>
    public void Recycle()
    {
        this.inUse = false;
        this.curPoint = null;
        this.curTime = 0f;
        this.maxTime = 0f;
        this.entranceView = null;
        ObjectHandler.RecycleDynamicObject<MachineBrickView>("View/Maps/MachineBrickView", this);
    }

    /// <summary>
    /// Takes the brick for an entrance: a brick object under the entrance, made once.
    /// </summary>
    public void Init(MachineEntranceView _entranceView)
    {
        this.entranceView = _entranceView;
        if (this.brick == null)
        {
            this.brick = new GameObject("Brick");
        }
        // worldPositionStays is false, so the brick keeps its local pose and appears relative to
        // the new entrance.
        this.brick.transform.SetParent(_entranceView.transform, false);
        this.brick.SetActive(true);
        this.inUse = true;
    }

    /// <summary>
    /// Starts one point before the path start, with curTime already at 0.32 of
    /// machineProductMaxTime and maxTime at 0.5 of it. m_Update adds 0.5 of the constant per
    /// second, so the first finish check passes after 0.36 s whatever the constant is. For example,
    /// a constant of 4 gives curTime 1.28 rising to 2 at 2 per second.
    /// </summary>
    public void Use()
    {
        this.brick.transform.localEulerAngles = new Vector3(-90f, 0f, 0f);
        this.maxTime = DataHandler.Instance.ConstantData.machineProductMaxTime * 0.5f;
        this.curPoint = this.entranceView.path.startPoint.prePoint;
        this.curTime = DataHandler.Instance.ConstantData.machineProductMaxTime * 0.32f;
        GameMethodData.SetGameObjectCapacityMax(1, this.entranceView.go.transform);
        // Region buildings whose name contains "Point" are parented to the brick, so they move
        // with it, when the region has enough to build or its buildType is not 3; otherwise they
        // are hidden.
        for (int i = 0; i < this.entranceView.path.regionView.allBuilding.Count; i++)
        {
            if (this.entranceView.path.regionView.allBuilding[i] != null && this.entranceView.path.regionView.allBuilding[i].name.Contains("Point"))
            {
                if (this.entranceView.path.regionView.model.enoughToBuild || this.entranceView.path.regionView.model.buildType != 3)
                {
                    this.entranceView.path.regionView.allBuilding[i].SetParent(this.brick.transform);
                }
                else
                {
                    this.entranceView.path.regionView.allBuilding[i].gameObject.SetActive(false);
                }
            }
        }
    }

    public void m_Update()
    {
        this.curTime += DataHandler.Instance.ConstantData.machineProductMaxTime * 0.5f * Time.deltaTime;
        // The finish check comes before any movement, and the return matters: Recycle nulls
        // curPoint and entranceView, which the lines below read.
        if (this.curTime >= this.maxTime)
        {
            this.entranceView.ctrlView.ProductItem(this.entranceView.path.startPoint.stationID, this.entranceView.path.startPoint.lineID);
            DataHandler.Instance.PlayerData.landscapePoints.AddPoint(this.entranceView.ctrlView.worldID, "A2", 5);
            EffectHandler.SpawnFrozen(this.brick.transform, 0.3f, 0f, 0f, null);
            this.Recycle();
            return;
        }
        if (this.entranceView.path.regionView.model.enoughToBuild || this.entranceView.path.regionView.model.buildType != 3)
        {
            this.progress = Mathf.Clamp01(this.curTime / this.maxTime) * (1f / this.curPoint.length);
        }
        // When verticalID is not 1, this replaces the value set above with one ten times larger,
        // whatever the region state. For example, half the time on a point of length 2 gives 0.25,
        // or 2.5 here, which Lerp clamps to 1.
        if (this.curPoint.verticalID != 1)
        {
            this.progress = Mathf.Clamp01(this.curTime / this.maxTime) * (1f / this.curPoint.length) * 10f;
        }
        this.brick.transform.localPosition = Vector3.Lerp(this.curPoint.transform.position, this.curPoint.nextPoint.transform.position, this.progress);
        // Reaching the next point moves curPoint on and restarts curTime, so the finish at maxTime
        // only comes on a segment the brick does not complete first.
        if (this.progress >= 1f)
        {
            this.curPoint = this.curPoint.nextPoint;
            this.curTime = 0f;
            this.progress = 0f;
        }
    }

    public Transform GetGo()
    {
        return this.brick.transform;
    }

    private MachineEntranceView entranceView;

    private GameObject brick;

    public bool inUse;

    private PointData curPoint;

    private float curTime;

    private float maxTime;

    private float progress;
}
