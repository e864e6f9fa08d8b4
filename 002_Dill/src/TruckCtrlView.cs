using System.Collections.Generic;
using UnityEngine;
using SplineMesh;
using DG.Tweening;
using System.Linq;

/// <summary>
/// 卡车表现
/// </summary>
public partial class TruckCtrlView : MonoBehaviour
{
    public int worldID;
    public List<TruckView> viewList;
    public Dictionary<TruckPathType, PathProxy> pathDic;
    private List<TruckView> waitList;
    private float curCheckTime;
    private float checkTime = 1f;
    private HelicopterProxy helicopter;

    public Transform m_center;
    private ArrowProxy m_arrow;
    public OfficeInfo curOfficeInfo;

    /// <summary>
    /// pathDic starts empty here, yet RefreshTruck indexes it directly, so it must be filled before
    /// that call.
    /// </summary>
    public virtual void Init()
    {
        viewList = new List<TruckView>();
        pathDic = new Dictionary<TruckPathType, PathProxy>();
        waitList = new List<TruckView>();
        helicopter = GetComponentInChildren<HelicopterProxy>();
        m_arrow = GetComponentInChildren<ArrowProxy>();
        var dicType = TrackAnchorMgr.INS.OfficeConfigMgr.GetModel(ModelMgr.Instance.GetOfficeData(worldID).Lv)
            .TypeID;
        curOfficeInfo = null;
        // Office type 50 or above shows the helicopter.
        ShowHelicopter(dicType >= 50);

        RefreshTruck();

        MsgCenter.SendMsg(MsgConst.LayoutRebuildOfficeTabel, 0);
    }

    public void Recycle()
    {
        foreach (var truckView in viewList)
        {
            truckView.Recycle();
        }

        viewList.Clear();
        waitList.Clear();
        helicopter.HideArrowText();
        if (null != TruckStation.Instance)
        {
            TruckStation.Instance.RemoveTruckCtrl(this);
        }
    }

    public void StartBattle()
    {
        curCheckTime = checkTime;
        if (null != m_arrow)
        {
            m_arrow.HideArrow();
        }
    }

    /// <summary>
    /// The truck count is the machine's total speed truncated to an int, e.g. 3.9 gives 3. Each
    /// count picks a fixed set of active paths and rebuilds their spline nodes. MaxTruckCount is
    /// read but not used as a limit.
    /// </summary>
    public virtual void RefreshTruck(bool init = false)
    {
        var total = ConveyorCtrl.INS.GetMachineTotalSpeed(worldID);

        var maxCount = TrackAnchorMgr.INS.BuildingDataMgr.GetModel(worldID).MaxTruckCount;


        int count = (int)total;

        bool isOpen = TrackAnchorMgr.INS.UserModel.IsOpenMap(worldID);
        // Throws KeyNotFoundException if any of these path types is missing.
        var middle = pathDic[TruckPathType.ToMiddle];
        var right = pathDic[TruckPathType.MiddletoRight];
        var left = pathDic[TruckPathType.MiddletoLeft];
        var lefttop = pathDic[TruckPathType.MiddletoLefttop];
        var lefttobottom = pathDic[TruckPathType.LefttoLeftDown];
        var righttobottom = pathDic[TruckPathType.RighttoRightDown];
        var righttop = pathDic[TruckPathType.MiddletoRighttop];
        var righttomiddle = pathDic[TruckPathType.RightMiddle];
        var leftMiddle = pathDic[TruckPathType.LeftMiddle];

        // A closed map with trucks shows the right and top paths. A closed map with count 0, or a
        // negative count, matches no branch, so curOfficeInfo stays as before.
        if (isOpen == false && count > 0)
        {
            gameObject.SetActive(true);
            middle.gameObject.SetActive(false);
            right.gameObject.SetActive(true);
            left.gameObject.SetActive(false);
            lefttop.gameObject.SetActive(true);
            righttop.gameObject.SetActive(true);

            leftMiddle.gameObject.SetActive(true);
            righttomiddle.gameObject.SetActive(true);

            var spline1 = middle.GetComponent<Spline>();
            spline1.nodes.Clear();
            spline1.nodes.Add(new
                SplineNode(m_center.localPosition, new Vector3(-Simulator.INSTANCE.WIDTH * 0.5f, 0, 0)));
            var spline2 = lefttop.GetComponent<Spline>();
            // The new end direction is 30% of the way from the centre to the last node, minus 0.35
            // in x, capped at the left path's x minus half the width.
            var temp = (spline2.nodes[spline2.nodes.Count - 1].Position - m_center.localPosition) * 0.3f - new Vector3(0.35f, 0, 0);
            if (temp.x > left.transform.localPosition.x- Simulator.INSTANCE.WIDTH * 0.5)
            {
                temp.x = left.transform.localPosition.x - Simulator.INSTANCE.WIDTH * 0.5f;
            }
            // Nodes are appended, not replaced, so each refresh makes this spline longer.
            spline2.nodes.Add(new
                SplineNode(spline2.nodes[spline2.nodes.Count - 1].Position, temp));
            var spline3 = right.GetComponent<Spline>();
            spline3.nodes.Clear();
            spline3.nodes.Add(new
                SplineNode(m_center.localPosition, new Vector3(Simulator.INSTANCE.WIDTH * 0.5f, 0, 0)));
            var spline4 = righttop.GetComponent<Spline>();
            // The same idea on the right: 27% plus 0.47 in x, kept at least the right path's x
            // plus half the width.
            temp = (spline4.nodes[spline4.nodes.Count - 1].Position - m_center.localPosition) * 0.27f + new Vector3(0.47f, 0, 0);
            if (temp.x< right.transform.localPosition.x + Simulator.INSTANCE.WIDTH * 0.5)
            {
                temp.x = right.transform.localPosition.x + Simulator.INSTANCE.WIDTH * 0.5f;
            }
            spline4.nodes.Add(new
                SplineNode(spline4.nodes[spline4.nodes.Count - 1].Position, temp));
            curOfficeInfo = info0;
        }
        else if (isOpen && count == 0)
        {
            gameObject.SetActive(true);
            middle.gameObject.SetActive(true);
            right.gameObject.SetActive(false);
            left.gameObject.SetActive(false);
            lefttop.gameObject.SetActive(false);
            opening.SetCompleted();
            righttop.gameObject.SetActive(false);
            leftMiddle.gameObject.SetActive(false);
            lefttobottom.gameObject.SetActive(false);
            var dicType = TrackAnchorMgr.INS.OfficeConfigMgr.GetModel(ModelMgr.Instance.GetOfficeData(worldID).Lv)
                .TypeID;
            ShowHelicopter(dicType >= 50);
        }
        else if (isOpen && count == 1)
        {
            gameObject.SetActive(true);
            middle.gameObject.SetActive(false);
            right.gameObject.SetActive(false);
            left.gameObject.SetActive(true);
            lefttop.gameObject.SetActive(true);
            opening.SetCompleted();
            righttop.gameObject.SetActive(false);
            righttomiddle.gameObject.SetActive(false);
            leftMiddle.gameObject.SetActive(false);
            var spline1 = left.GetComponent<Spline>();
            spline1.nodes.Clear();
            spline1.nodes.Add(new
                SplineNode(m_center.localPosition, new Vector3(-Simulator.INSTANCE.WIDTH * 0.5f, 0, 0)));
            var spline2 = lefttop.GetComponent<Spline>();
            var temp = (spline2.nodes[spline2.nodes.Count - 1].Position - m_center.localPosition) * 0.3f - new Vector3(0.35f, 0, 0);
            if (temp.x > left.transform.localPosition.x - Simulator.INSTANCE.WIDTH * 0.5)
            {
                temp.x = left.transform.localPosition.x - Simulator.INSTANCE.WIDTH * 0.5f;
            }
            spline2.nodes.Add(new
                SplineNode(spline2.nodes[spline2.nodes.Count - 1].Position, temp));
            ShowHelicopter(false);
            curOfficeInfo = info50;
        }
        else if (isOpen && count == 2)
        {
            gameObject.SetActive(true);
            middle.gameObject.SetActive(false);
            right.gameObject.SetActive(false);
            left.gameObject.SetActive(false);
            lefttop.gameObject.SetActive(true);
            lefttobottom.gameObject.SetActive(true);
            opening.SetCompleted();
            righttop.gameObject.SetActive(false);
            righttomiddle.gameObject.SetActive(false);
            leftMiddle.gameObject.SetActive(false);
            var spline1 = lefttobottom.GetComponent<Spline>();
            spline1.nodes.Clear();
            spline1.nodes.Add(new
                SplineNode(m_center.localPosition, new Vector3(-0.35f, 1.1f * 0.5f, 0)));
            spline1.nodes.Add(new SplineNode(new Vector3(-2.4f, -0.9f, 0), new Vector3(-0.35f, -1f, 0)));
            var spline2 = lefttop.GetComponent<Spline>();
            var temp = (spline2.nodes[spline2.nodes.Count - 1].Position - m_center.localPosition) * 0.3f - new Vector3(0.35f, 1.1f * 0.5f, 0);
            if (temp.x > left.transform.localPosition.x - Simulator.INSTANCE.WIDTH * 0.5)
            {
                temp.x = left.transform.localPosition.x - Simulator.INSTANCE.WIDTH * 0.5f;
            }
            spline2.nodes.Add(new
                SplineNode(spline2.nodes[spline2.nodes.Count - 1].Position, temp));

            ShowHelicopter(false);
            curOfficeInfo = info100;
        }
        else if (isOpen && count == 3)
        {
            gameObject.SetActive(true);
            middle.gameObject.SetActive(false);
            right.gameObject.SetActive(true);
            left.gameObject.SetActive(false);
            lefttop.gameObject.SetActive(false);
            lefttobottom.gameObject.SetActive(true);
            opening.SetCompleted();
            righttop.gameObject.SetActive(true);
            righttomiddle.gameObject.SetActive(true);
            leftMiddle.gameObject.SetActive(false);

            var spline1 = lefttobottom.GetComponent<Spline>();
            spline1.nodes.Clear();
            spline1.nodes.Add(new
                SplineNode(m_center.localPosition, new Vector3(-0.35f, 1.1f * 0.5f, 0)));
            spline1.nodes.Add(new SplineNode(new Vector3(-2.4f, -0.9f, 0), new Vector3(-0.35f, -1f, 0)));

            var spline2 = righttop.GetComponent<Spline>();
            spline2.nodes.Clear();
            spline2.nodes.Add(new
                                    SplineNode(m_center.localPosition, new Vector3(0.47f, 4 * 0.5f, 0)));

            var spline3 = right.GetComponent<Spline>();
            spline3.nodes.Clear();
            spline3.nodes.Add(new
                                    SplineNode(m_center.localPosition, new Vector3(Simulator.INSTANCE.WIDTH * 0.5f, 0, 0)));
            var spline4 = righttop.GetComponent<Spline>();
            var temp = (spline4.nodes[spline4.nodes.Count - 1].Position - m_center.localPosition) * 0.27f + new Vector3(0.47f, 0, 0);
            if (temp.x < right.transform.localPosition.x + Simulator.INSTANCE.WIDTH * 0.5)
            {
                temp.x = right.transform.localPosition.x + Simulator.INSTANCE.WIDTH * 0.5f;
            }
            spline4.nodes.Add(new
                SplineNode(spline4.nodes[spline4.nodes.Count - 1].Position, temp));

            var machineConfig = TrackAnchorMgr.INS.MachineDataMgr.GetModel(worldID);
            var officeConfig = TrackAnchorMgr.INS.OfficeConfigMgr.GetModel(ModelMgr.Instance.GetOfficeData(worldID).Lv);
            var outputId = machineConfig.GetOutputTypeId(officeConfig.Output);
            // With output type 0 or less the helicopter state is left as it was; otherwise it
            // shows only when the conveyor's split type differs.
            if (outputId > 0)
            {
                var conveyor = ConveyorCtrl.INS.GetConveyorByWorldID(worldID);
                if (conveyor.splitType == outputId)
                {
                    ShowHelicopter(false);
                }
                else
                {
                    ShowHelicopter(true);
                }
            }

            curOfficeInfo = info150;
        }
        else if (isOpen && count == 4)
        {
            gameObject.SetActive(true);
            middle.gameObject.SetActive(false);
            right.gameObject.SetActive(true);
            left.gameObject.SetActive(true);
            lefttop.gameObject.SetActive(false);
            lefttobottom.gameObject.SetActive(true);
            opening.SetCompleted();
            righttop.gameObject.SetActive(false);
            righttomiddle.gameObject.SetActive(true);
            leftMiddle.gameObject.SetActive(true);

            var spline1 = lefttobottom.GetComponent<Spline>();
            spline1.nodes.Clear();
            spline1.nodes.Add(new
                SplineNode(m_center.localPosition, new Vector3(-0.35f, 1.1f * 0.5f, 0)));
            spline1.nodes.Add(new SplineNode(new Vector3(-2.4f, -0.9f, 0), new Vector3(-0.35f, -1f, 0)));

            var spline2 = leftMiddle.GetComponent<Spline>();
            spline2.nodes.Clear();
            spline2.nodes.Add(new
                                    SplineNode(m_center.localPosition, new Vector3(-3.1f * 0.5f, 0, 0)));

            var spline3 = right.GetComponent<Spline>();
            spline3.nodes.Clear();
            spline3.nodes.Add(new
                                    SplineNode(m_center.localPosition, new Vector3(Simulator.INSTANCE.WIDTH * 0.5f, 0, 0)));
            
            var machineConfig = TrackAnchorMgr.INS.MachineDataMgr.GetModel(worldID);
            var officeConfig = TrackAnchorMgr.INS.OfficeConfigMgr.GetModel(ModelMgr.Instance.GetOfficeData(worldID).Lv);
            var outputId = machineConfig.GetOutputTypeId(officeConfig.Output);
            if (outputId > 0)
            {
                var conveyor = ConveyorCtrl.INS.GetConveyorByWorldID(worldID);
                if (conveyor.splitType == outputId)
                {
                    ShowHelicopter(false);
                }
                else
                {
                    ShowHelicopter(true);
                }
            }

            curOfficeInfo = info200;
        }
        else if (isOpen && count == 5)
        {
            gameObject.SetActive(true);
            middle.gameObject.SetActive(false);
            right.gameObject.SetActive(false);
            left.gameObject.SetActive(true);
            lefttop.gameObject.SetActive(true);
            lefttobottom.gameObject.SetActive(true);
            opening.SetCompleted();
            righttop.gameObject.SetActive(true);
            righttomiddle.gameObject.SetActive(true);
            leftMiddle.gameObject.SetActive(true);

            var spline1 = lefttobottom.GetComponent<Spline>();
            spline1.nodes.Clear();
            spline1.nodes.Add(new
                SplineNode(m_center.localPosition, new Vector3(-0.35f, 1.1f * 0.5f, 0)));
            spline1.nodes.Add(new SplineNode(new Vector3(-2.4f, -0.9f, 0), new Vector3(-0.35f, -1f, 0)));

            var spline2 = lefttop.GetComponent<Spline>();
            var temp = (spline2.nodes[spline2.nodes.Count - 1].Position - m_center.localPosition) * 0.3f - new Vector3(0.35f, 1.1f * 0.5f, 0);
            if (temp.x > left.transform.localPosition.x - Simulator.INSTANCE.WIDTH * 0.5)
            {
                temp.x = left.transform.localPosition.x - Simulator.INSTANCE.WIDTH * 0.5f;
            }
            spline2.nodes.Add(new
                SplineNode(spline2.nodes[spline2.nodes.Count - 1].Position,temp));

            var spline21 = leftMiddle.GetComponent<Spline>();
            temp = new Vector3(spline2.nodes[spline2.nodes.Count - 1].Position.x - 3.1f * 0.5f, spline2.nodes[spline2.nodes.Count - 1].Position.y, 0);
            if (temp.x > left.transform.localPosition.x - Simulator.INSTANCE.WIDTH * 0.5)
            {
                temp.x = left.transform.localPosition.x - Simulator.INSTANCE.WIDTH * 0.5f;
            }
            spline21.nodes.Clear();
            spline21.nodes.Add(new
                            SplineNode(m_center.localPosition, temp));


            var spline3 = righttop.GetComponent<Spline>();
            spline3.nodes.Clear();
            spline3.nodes.Add(new
                                    SplineNode(m_center.localPosition, new Vector3(0.47f, 4 * 0.5f, 0)));
            ShowHelicopter(false);
            curOfficeInfo = info250;
        }
        else if (isOpen && count >= 6)
        {
            gameObject.SetActive(true);
            middle.gameObject.SetActive(false);
            right.gameObject.SetActive(true);
            left.gameObject.SetActive(true);
            lefttop.gameObject.SetActive(true);
            lefttobottom.gameObject.SetActive(true);
            opening.SetCompleted();
            righttop.gameObject.SetActive(true);
            righttomiddle.gameObject.SetActive(true);
            leftMiddle.gameObject.SetActive(true);

            //左下点
            var spline1 = lefttobottom.GetComponent<Spline>();
            spline1.nodes.Clear();
            spline1.nodes.Add(new
                SplineNode(m_center.localPosition, new Vector3(-0.35f, 1.1f * 0.5f, 0)));
            spline1.nodes.Add(new SplineNode(new Vector3(-2.4f, -0.9f, 0), new Vector3(-0.35f, -1f, 0)));
            //左上点
            var spline2 = lefttop.GetComponent<Spline>();
            var temp = (spline2.nodes[spline2.nodes.Count - 1].Position - m_center.localPosition) * 0.3f - new Vector3(0.35f, 1.1f * 0.5f, 0);
            if (temp.x > left.transform.localPosition.x - Simulator.INSTANCE.WIDTH * 0.5)
            {
                temp.x = left.transform.localPosition.x - Simulator.INSTANCE.WIDTH * 0.5f;
            }
            spline2.nodes.Add(new
                SplineNode(spline2.nodes[spline2.nodes.Count - 1].Position, temp));
            //左中点
            var spline21 = leftMiddle.GetComponent<Spline>();
            temp = new Vector3(spline2.nodes[spline2.nodes.Count - 1].Position.x - 3.1f * 0.5f, spline2.nodes[spline2.nodes.Count - 1].Position.y, 0);
            if (temp.x > left.transform.localPosition.x - Simulator.INSTANCE.WIDTH * 0.5)
            {
                temp.x = left.transform.localPosition.x - Simulator.INSTANCE.WIDTH * 0.5f;
            }
            spline21.nodes.Clear();
            spline21.nodes.Add(new
                            SplineNode(m_center.localPosition, temp));
            //右中点
            var spline3 = right.GetComponent<Spline>();
            spline3.nodes.Clear();
            spline3.nodes.Add(new
                                    SplineNode(m_center.localPosition, new Vector3(Simulator.INSTANCE.WIDTH * 0.5f, 0, 0)));
            //右上点
            var spline4 = righttop.GetComponent<Spline>();
            temp = (spline4.nodes[spline4.nodes.Count - 1].Position - m_center.localPosition) * 0.27f + new Vector3(0.47f, 0, 0);
            // This clamp caps x from above, where count 3 and the closed-map case raise it from
            // below.
            if (temp.x > right.transform.localPosition.x + Simulator.INSTANCE.WIDTH * 0.5)
            {
                temp.x = right.transform.localPosition.x + Simulator.INSTANCE.WIDTH * 0.5f;
            }
            spline4.nodes.Add(new
                SplineNode(spline4.nodes[spline4.nodes.Count - 1].Position, temp));
            //右下点
            var spline5 = righttop.GetComponent<Spline>();
            spline5.nodes.Clear();
            spline5.nodes.Add(new
                                    SplineNode(m_center.localPosition, new Vector3(0.47f, 4 * 0.5f, 0)));
            ShowHelicopter(false);
            curOfficeInfo = info300;
        }

        foreach (ProgressRadial pr in transform.GetComponentsInChildren<ProgressRadial>(true))
        {
            // Fill colour uses info0 below office type 50, or when no info is set, and info50
            // otherwise.
            pr.maskableGraphic.color = curOfficeInfo == null || curOfficeInfo.type < 50 ? info0.fillcolor : info50.fillcolor;
        }
        // New trucks are cloned from the first child, so child 0 must stay the truck template.
        while (viewList.Count < count)
        {
            var truck = GameObject.Instantiate(transform.GetChild(0),transform);
            var com = truck.GetComponent<TruckView>();
            if (null == com)
            {
                com = truck.gameObject.AddComponent<TruckView>();
            }
            viewList.Add(com);
        }

        // Extra trucks are hidden, not destroyed, so they can be reused when the count grows
        // again.
        for (int i = 0; i < viewList.Count; i++)
        {
            if (i < count)
            {
                if (!viewList[i].gameObject.activeSelf)
                {
                    viewList[i].gameObject.SetActive(true);
                }

                viewList[i].Reset();
            }
            else
            {
                if (viewList[i].gameObject.activeSelf)
                {
                    viewList[i].gameObject.SetActive(false);
                }
            }
        }

        curCheckTime = checkTime;
    }

    public void m_Update()
    {
    }

    public PathProxy GetSpline(TruckPathType _type)
    {
        PathProxy path = null;
        if (pathDic.ContainsKey(_type))
        {
            path = pathDic[_type];
        }

        return path;
    }

    public void RefreshArrow()
    {
    }

    public void AddWait( TruckView truck )
    {
        waitList.Add(truck);
    }

    private void CheckCanUseExcavator()
    {
        if (waitList != null && waitList.Count > 0)
        {
            if (null != m_arrow)
            {
                RefreshArrow();
            }
        }
    }

    public void ShowHelicopter( bool show )
    {
        helicopter.gameObject.SetActive(show);
    }

    public TruckView GetTruck( int index = 0 )
    {
        if (index < viewList.Count)
        {
            return viewList[index];
        }

        return null;
    }

    public void PlayUpgradeEffect()
    {
        helicopter.PlayAnimator();
    }

   /// <summary>
   /// Opens the ranking panel only after the opening is complete, and only if it is not already
   /// open.
   /// </summary>
   private void OnMouseUpAsButton()
    {
        if (opening.completed)
        {
            if (UIRoot.Instance.UIManager.GetUIPanel<FlyRanking>() == null)
            {
                UIRoot.Instance.UIManager.Show<FlyRanking>(5);
            }
        }
    }

    public void RefreshResearchView()
    {
    }
}
