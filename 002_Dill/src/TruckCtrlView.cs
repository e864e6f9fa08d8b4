/*
 * Builds this world's trucks and the spline paths they travel. Init finds the spawn point and
 * container, indexes every PathProxy child in pathDic by name, sets up the helicopter and arrow
 * and calls RefreshTruck; Recycle removes the listener and the trucks. RefreshTruck first places
 * the loop-path trucks from truckData and rebuilds a chain of PointData linked from startPoint,
 * then takes a truck count from the sand area's total speed, picks the active paths, rebuilds
 * their spline nodes and shows that many trucks. viewList, pathDic and the chain fields are shared
 * by these steps, and Instance points to the last view that ran Init.
 */
using System.Collections.Generic;
using UnityEngine;
using SplineMesh;
using DG.Tweening;
using System.Linq;

/// <summary>
/// 卡车表现
/// 货车生成地点
/// </summary>
public partial class TruckCtrlView : MonoBehaviour, IComponent
{
    /// <summary>
    /// Overwritten by every Init, so it refers to the last initialized view.
    /// </summary>
    public static TruckCtrlView Instance;
    // Each controller (trucks, water ships) has its own spawn point.
    public GameObject spawnPos;
    /// <summary>
    /// truckMode1 is loaded from truckPath in Init when unset, and every new truck in RefreshTruck
    /// is a clone of it.
    /// </summary>
    public GameObject truckMode1, truckMode2, truckMode3; // 货车预制体
    public string truckPath = "View/Maps/TruckView"; // 货车预制体路径
    public Transform trSP1, trSP2, trSP3;
    /// <summary>
    /// Found three parents up in Init; its truck container gives each loop truck's pos1 point.
    /// </summary>
    protected ContainerView containerView; //管理者
    // The truck list of the spawn part is the view list.
    public List<TruckView> truckList { get { return viewList; } set { viewList = value; } } // 货车列表
    /// <summary>
    /// One entry per loop truck; an entry minus 1 picks that truck's scale in RefreshTruck.
    /// </summary>
    public TruckGroup truckData; // 货车数据
    // The excavators the trucks load at.
    public SandCtrlView sandCtrl;
    /// <summary>
    /// Three fixed offsets, rebuilt on each RefreshTruck.
    /// </summary>
    protected Vector3[] fp;
    protected List<PointData> sandParticlePath, loopPath;
    /// <summary>
    /// Markers for path points with fx above 0, plus one point 99 below the spawn point;
    /// ClearLoopPath destroys them.
    /// </summary>
    protected List<PointData> fxParticlePoint = new List<PointData>();
    /// <summary>
    /// startPoint heads the loop chain, lastData is its tail while it grows, and currData is the
    /// cursor both for building and for SetPointData.
    /// </summary>
    protected PointData startPoint, currData, lastData;
    protected Transform loopParent, fxParent;
    /// <summary>
    /// RefreshTruck sets curOfficeInfo to one of these by truck count; info0 and info50 also give
    /// the radial fill colors.
    /// </summary>
    public OfficeInfo info0, info50, info100, info150, info200, info250, info300;
    /// <summary>
    /// Completed by StartBattle or by any open-map branch of RefreshTruck; OnMouseUpAsButton waits
    /// for it.
    /// </summary>
    private Opening opening = new Opening();

    public int worldID;
    // Empty until Init, so a view unloaded before its Init recycles nothing.
    public List<TruckView> viewList = new List<TruckView>();
    /// <summary>
    /// Filled in Init from child names, e.g. a child named ToMiddle becomes the
    /// TruckPathType.ToMiddle entry.
    /// </summary>
    public Dictionary<TruckPathType, PathProxy> pathDic;
    /// <summary>
    /// Trucks waiting to load; CheckCanUseExcavator reads it.
    /// </summary>
    private List<TruckView> waitList = new List<TruckView>();
    /// <summary>
    /// Reset to checkTime by StartBattle and RefreshTruck.
    /// </summary>
    private float curCheckTime;
    private float checkTime = 1f;
    private HelicopterProxy helicopter;

    /// <summary>
    /// Position of the first node of each rebuilt spline.
    /// </summary>
    public Transform m_center;
    private ArrowProxy m_arrow;
    /// <summary>
    /// Null after Init until a branch of RefreshTruck sets it; branches that set none keep the
    /// previous value.
    /// </summary>
    public OfficeInfo curOfficeInfo;

    /// <summary>
    /// Order matters: pathDic and the helicopter must be ready before RefreshTruck runs at the end.
    /// </summary>
    public virtual void Init()
    {
        Instance = this;
        // The SpawnPos child must exist, or this line throws.
        spawnPos = transform.Find("SpawnPos").gameObject;
        spawnPos.SetActive(false);

        containerView = transform.parent.parent.parent.gameObject.GetComponent<ContainerView>();
        if (truckMode1 == null)
            truckMode1 = Resources.Load<GameObject>(truckPath);

        viewList = new List<TruckView>();
        pathDic = new Dictionary<TruckPathType, PathProxy>();
        // Each path child is named after its TruckPathType.
        foreach (PathProxy path in GetComponentsInChildren<PathProxy>(true))
        {
            path.Init();
            // Enum.Parse throws for a name that is not a TruckPathType; of two children with the
            // same name the later one wins.
            pathDic[(TruckPathType)System.Enum.Parse(typeof(TruckPathType), path.name)] = path;
        }
        waitList = new List<TruckView>();
        helicopter = GetComponentInChildren<HelicopterProxy>();
        helicopter.Init();
        m_arrow = GetComponentInChildren<ArrowProxy>();
        // The helicopter is shown when the office level's TypeID is 50 or more.
        var dicType = TrackAnchorMgr.INS.OfficeConfigMgr.GetModel(ModelMgr.Instance.GetOfficeData(worldID).Lv)
            .TypeID;
        curOfficeInfo = null;
        ShowHelicopter(dicType >= 50);

        RefreshTruck(true);

        MsgCenter.SendMsg(MsgConst.LayoutRebuildOfficeTabel, 0);

        EventCenter.AddListener(GameEvent.WorldChange.ToString(), WorldChange);
    }

    /// <summary>
    /// Removes the world-change listener, hides the scene mask, recycles every truck and empties
    /// the lists; pathDic and the loop chain stay.
    /// </summary>
    public virtual void Recycle()
    {
        EventCenter.RemoveListener(GameEvent.WorldChange.ToString(), WorldChange);
        UIManager.Instance.ShowUI(UIType.SceneMask, false);

        foreach (var truckView in viewList)
        {
            truckView.Recycle();
        }

        viewList.Clear();
        waitList.Clear();
        helicopter?.HideArrowText();
    }

    /// <summary>
    /// Resets the check timer and completes the opening, which lets a click open the upgrade
    /// window.
    /// </summary>
    public void StartBattle()
    {
        curCheckTime = checkTime;
        opening.SetCompleted();
        if (null != m_arrow)
        {
            m_arrow.HideArrow();
        }
    }

    /// <summary>
    /// The spawn part comes first: it places the loop-path trucks and builds the loop path (the
    /// first call with no list only creates an empty list and returns, so there are no trucks
    /// to place yet).
    /// The truck count is the sand area's TruckCount (ConveyorCtrl.GetMachineTotalSpeed) truncated
    /// to an int, e.g. 3.9 gives 3. Each count picks a fixed set of active paths and rebuilds
    /// their spline nodes. MaxTruckCount is read but not used as a limit.
    /// </summary>
    public virtual void RefreshTruck(bool init = false)
    {
        if (truckList == null)
        {
            truckList = new List<TruckView>();
            return;
        }

        // The count stored is the size before this refresh.
        OperationCenter.Instance.truckCount = truckList.Count;
        int reserveID = 0;
        // truckList must hold at least this many trucks; truckList[i] throws otherwise.
        int truckDataLength = truckData.truckModel.Length;

        // Selects row 1 of loopPathList when curWorldState is 1, row 0 otherwise.
        if (GlobalData.Character.curWorldState == 1)
            reserveID = 1;

        for (int i = 0; i < truckDataLength; i++)
        {
            TruckView tempTruckView = truckList[i];
            int tMode = truckData.truckModel[i] - 1;

            // 卡车的模型创建位置坐标大小等赋值
            tempTruckView.transform.root.localPosition = GameSpawnData.hideVec;
            // Shown only on init calls.
            tempTruckView.gameObject.SetActive((bool)init);

            // Integer division puts three trucks on each loop position: trucks 0 to 2 use entry 0,
            // trucks 3 to 5 entry 1.
            tempTruckView.transform.localPosition = GlobalData.GameBase.loopPathList[reserveID][i / 3].position;

            // Model 1 is scaled 0.8, model 2 1/40 and model 3 by 2; other model numbers keep their
            // scale.
            if (tMode == 0)
            {
                tempTruckView.transform.localScale = Vector3.one * 0.8f;
            }
            else if (tMode == 1)
            {
                tempTruckView.transform.localScale = Vector3.one / 40f;
            }
            else if (tMode == 2)
            {
                tempTruckView.transform.localScale = Vector3.one * 2f;
            }

            // Each truck gets its own bit from bit 2 up: truck 0 gets 4, truck 1 gets 8.
            tempTruckView.rayMask = 1 << (i + 2);
            tempTruckView.Init();

        }

        fp = new Vector3[3];
        fp[0] = Vector3.up * .5f;
        fp[1] = Vector3.up * .25f + Vector3.back * .25f;
        fp[2] = Vector3.back * .5f;

        sandParticlePath = new List<PointData>(truckDataLength);
        // Each refresh builds the loop path anew: the points and markers of the last one go.
        ClearLoopPath();
        loopPath = new List<PointData>(60);

        // Truck i of the container supplies its pos1 point.
        for (int i = 0; i < truckDataLength; i++)
        {
            sandParticlePath.Add(containerView.truckContainer.truckList[i].truckBox.Find("pos1").GetComponent<PointData>());
        }
        startPoint = transform.Find("StartPoint").GetComponent<PointData>();
        
        // Each configured path point becomes a layer-11 object under loopParent holding a
        // PointData that keeps its source point.
        for (int i = 0; i < GlobalData.GameBase.pathPoint.Count; i++)
        {
            var obj = new GameObject();
            obj.layer = 11;
            obj.transform.SetParent(loopParent);
            obj.transform.localPosition = GlobalData.GameBase.pathPoint[i].position;
            var pointData = currData = obj.AddComponent<PointData>();
            currData.originPoint = GlobalData.GameBase.pathPoint[i];

            // The first created point is linked to startPoint, each later one to the one before.
            if(lastData == null)
            {
                startPoint.nextData = lastData = currData;
                currData.lastData = startPoint;
            }
            else
            {
                lastData.nextData = currData;
                currData.lastData = lastData;
                lastData = currData;
            }

            loopPath.Add(pointData);

            // Points with fx above 0 also get a layer-9 marker under fxParent, which is created on
            // first need.
            if (GlobalData.GameBase.pathPoint[i].fx > 0)
            {
                if (fxParent == null)
                    fxParent = new GameObject("fxParent").transform;

                var objfxPPoint = new GameObject();
                objfxPPoint.layer = 9;
                objfxPPoint.transform.SetParent(fxParent);
                objfxPPoint.transform.localPosition = pointData.transform.position;

                fxParticlePoint.Add(objfxPPoint.AddComponent<PointData>());
            }
        }
        // Trucks are placed once the whole path is linked.
        SetPointData();
        // A last marker is placed at the spawn point and moved 99 down.
        var btmPoint = new GameObject();
        btmPoint.transform.SetParent(fxParent);
        btmPoint.transform.ResetChildPosRot(spawnPos.transform);
        btmPoint.transform.localPosition += new Vector3(0, -99f, 0);
        fxParticlePoint.Add(btmPoint.AddComponent<PointData>());

        Debug.LogError("LoopPath.Count:" + loopPath.Count);
        GlobalData.WorldBase = GlobalConfig.worldDataBase.GetAsset(GlobalData.Character.worldLv);

        EventCenter.Broadcast(GameEvent.GetRankListInfo.ToString());

        // Total speed drives the truck count and the layout below.
        var total = ConveyorCtrl.INS.GetMachineTotalSpeed(worldID);

        var maxCount = TrackAnchorMgr.INS.BuildingDataMgr.GetModel(worldID).MaxTruckCount;


        int count = (int)total;

        bool isOpen = TrackAnchorMgr.INS.UserModel.IsOpenMap(worldID);
        // The dictionary indexer throws KeyNotFoundException when any of these nine path types has
        // no child path.
        var middle = pathDic[TruckPathType.ToMiddle];
        var right = pathDic[TruckPathType.MiddletoRight];
        var left = pathDic[TruckPathType.MiddletoLeft];
        var lefttop = pathDic[TruckPathType.MiddletoLefttop];
        var lefttobottom = pathDic[TruckPathType.LefttoLeftDown];
        var righttobottom = pathDic[TruckPathType.RighttoRightDown];
        var righttop = pathDic[TruckPathType.MiddletoRighttop];
        var righttomiddle = pathDic[TruckPathType.RightMiddle];
        var leftMiddle = pathDic[TruckPathType.LeftMiddle];

        // Each branch sets which paths show and gives the shown ones new nodes starting at
        // m_center. When no branch matches, e.g. a closed map with count 0, paths, helicopter and
        // curOfficeInfo keep their state.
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
            // One node at the centre whose direction reaches half the simulator width to the left.
            spline1.nodes.Add(new
                SplineNode(m_center.localPosition, new Vector3(-Simulator.INSTANCE.WIDTH * 0.5f, 0, 0)));
            var spline2 = lefttop.GetComponent<Spline>();
            // The lefttop direction is 0.3 of the way from the centre to its end node minus 0.35
            // in x, capped at the left path's x minus half the width. Example: end x 5, centre x 1
            // give 1.2 − 0.35 = 0.85, cut to 0.5 when that bound is 0.5.
            var temp = (spline2.nodes[spline2.nodes.Count - 1].Position - m_center.localPosition) * 0.3f - new Vector3(0.35f, 0, 0);
            if (temp.x > left.transform.localPosition.x- Simulator.INSTANCE.WIDTH * 0.5)
            {
                temp.x = left.transform.localPosition.x - Simulator.INSTANCE.WIDTH * 0.5f;
            }
            // The end node follows the first node again on each refresh, so the spline keeps its length.
            spline2.nodes.RemoveRange(1, spline2.nodes.Count - 1);
            spline2.nodes.Add(new
                SplineNode(spline2.nodes[spline2.nodes.Count - 1].Position, temp));
            var spline3 = right.GetComponent<Spline>();
            spline3.nodes.Clear();
            spline3.nodes.Add(new
                SplineNode(m_center.localPosition, new Vector3(Simulator.INSTANCE.WIDTH * 0.5f, 0, 0)));
            var spline4 = righttop.GetComponent<Spline>();
            // Same for righttop with 0.27 and +0.47, raised to at least the right path's x plus
            // half the width.
            temp = (spline4.nodes[spline4.nodes.Count - 1].Position - m_center.localPosition) * 0.27f + new Vector3(0.47f, 0, 0);
            if (temp.x< right.transform.localPosition.x + Simulator.INSTANCE.WIDTH * 0.5)
            {
                temp.x = right.transform.localPosition.x + Simulator.INSTANCE.WIDTH * 0.5f;
            }
            spline4.nodes.RemoveRange(1, spline4.nodes.Count - 1);
            spline4.nodes.Add(new
                SplineNode(spline4.nodes[spline4.nodes.Count - 1].Position, temp));
            curOfficeInfo = info0;
        }
        else if (isOpen && count == 0)
        {
            // Only the middle path shows, and the helicopter follows the office TypeID as in Init.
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
            // The left and lefttop paths show, with lefttop rebuilt as in the closed-map branch;
            // the helicopter is hidden.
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
            spline2.nodes.RemoveRange(1, spline2.nodes.Count - 1);
            spline2.nodes.Add(new
                SplineNode(spline2.nodes[spline2.nodes.Count - 1].Position, temp));
            ShowHelicopter(false);
            curOfficeInfo = info50;
        }
        else if (isOpen && count == 2)
        {
            // lefttop and lefttobottom show; lefttobottom gets two nodes, the centre and a fixed
            // point at (-2.4, -0.9).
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
            spline2.nodes.RemoveRange(1, spline2.nodes.Count - 1);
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

            // righttop is cleared to one node, and spline4 below is the same spline, so its new
            // direction comes from that node: (centre − centre) × 0.27 + 0.47 gives x 0.47, then
            // raised to the right bound, and a second node is added at the same position.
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

            // The helicopter shows when the office output maps to a positive type ID that differs
            // from the conveyor's split type; with no positive ID it keeps its state.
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

            // leftMiddle gets one node whose direction points 1.55 to the left; lefttop is hidden
            // in this branch.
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
            spline2.nodes.RemoveRange(1, spline2.nodes.Count - 1);
            spline2.nodes.Add(new
                SplineNode(spline2.nodes[spline2.nodes.Count - 1].Position,temp));

            var spline21 = leftMiddle.GetComponent<Spline>();
            // Starts from the position of lefttop's last node, which equals its first, moved 1.55
            // left with the same cap on x; e.g. a node at (-1, 2) gives (-2.55, 2) before the cap.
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
            // Every path gets new nodes here, righttobottom included with one node at the centre.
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
            spline2.nodes.RemoveRange(1, spline2.nodes.Count - 1);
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
            if (temp.x > right.transform.localPosition.x + Simulator.INSTANCE.WIDTH * 0.5)
            {
                temp.x = right.transform.localPosition.x + Simulator.INSTANCE.WIDTH * 0.5f;
            }
            spline4.nodes.RemoveRange(1, spline4.nodes.Count - 1);
            spline4.nodes.Add(new
                SplineNode(spline4.nodes[spline4.nodes.Count - 1].Position, temp));
            //右下点
            var spline5 = righttobottom.GetComponent<Spline>();
            spline5.nodes.Clear();
            spline5.nodes.Add(new
                                    SplineNode(m_center.localPosition, new Vector3(0.47f, 4 * 0.5f, 0)));
            ShowHelicopter(false);
            curOfficeInfo = info300;
        }

        // Radial fills use info0's color without office info or below type 50, and info50's
        // otherwise.
        foreach (ProgressRadial pr in transform.GetComponentsInChildren<ProgressRadial>(true))
        {
            pr.maskableGraphic.color = curOfficeInfo == null || curOfficeInfo.type < 50 ? info0.fillcolor : info50.fillcolor;
        }
        // New trucks are cloned from the truck prefab (truckMode1).
        while (viewList.Count < count)
        {
            // Each clone is parented to this view and gets a TruckView added when the prefab has
            // none.
            var truck = GameObject.Instantiate(truckMode1.transform,transform);
            var com = truck.GetComponent<TruckView>();
            if (null == com)
            {
                com = truck.gameObject.AddComponent<TruckView>();
            }
            viewList.Add(com);
        }

        // The first count trucks are shown and reset and the rest hidden; the list never shrinks.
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

    /// <summary>
    /// Calls RefreshArrow when any truck waits and an arrow exists.
    /// </summary>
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

    /// <summary>
    /// Show runs only when showing.
    /// </summary>
    public void ShowHelicopter( bool show )
    {
        helicopter.gameObject.SetActive(show);
        if (show)
            helicopter.Show();
    }

    /// <summary>
    /// Null when the index is past the list.
    /// </summary>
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
   /// Opens the Sand upgrade window, only after the opening (the battle start) is complete.
   /// </summary>
   private void OnMouseUpAsButton()
    {
        if (opening.completed)
        {
            UIManager.Instance.Open(Path.SandUpgradeWindow, LayerEnum.WindowLayer);
        }
    }

    public void RefreshResearchView()
    {
        foreach (var truckView in viewList)
        {
            truckView.RefreshResearchView();
        }
    }

    /// <summary>
    /// Shows and spawns every truck with the offset, then places them on the loop chain.
    /// </summary>
    public virtual void Spawn(float offset)
    {
        OperationCenter.Instance.truckCount = truckList.Count;
        for (int i = 0; i < truckList.Count; i++)
        {
            truckList[i].gameObject.SetActive(true);
            var truckView = truckList[i];
            truckView.Spawn(offset);
        }

        SetPointData();
        GlobalData.WorldBase = GlobalConfig.worldDataBase.GetAsset(GlobalData.Character.worldLv);
    }

    #region 卡车切换
    /// <summary>
    /// A world change rebuilds as on Init and swaps the grass material.
    /// </summary>
    private void WorldChange(params object[] objs)
    {
        RefreshTruck(true);
        RefreshGrassMat();
    }
    #endregion 卡车切换

    /// <summary>
    /// Places the first truckCount trucks on consecutive points, starting at startPoint, and counts
    /// the trucks on each point. truckList must hold at least truckCount entries.
    /// </summary>
    /// <summary>
    /// Destroys the loop path's points and the markers, so the next point built links to
    /// startPoint again.
    /// </summary>
    protected void ClearLoopPath()
    {
        if (loopPath != null)
        {
            foreach (PointData point in loopPath)
                Destroy(point.gameObject);
            loopPath.Clear();
        }
        // fxParent itself is kept; only its markers are destroyed.
        foreach (PointData point in fxParticlePoint)
            Destroy(point.gameObject);
        fxParticlePoint.Clear();
        lastData = null;
    }

    /// <summary>
    /// Each call adds one to curPointTruckNums of every point it uses without clearing earlier
    /// counts; the number placed is GameBase.truckCount, e.g. 3 puts trucks on startPoint and the
    /// next two points.
    /// </summary>
    protected void SetPointData()
    {
        for (int i = 0; i < GlobalData.GameBase.truckCount; i++)
        {
            var truckView = truckList[i];

            if (i == 0)
            {
                currData = startPoint;
            }
            else
            {
                currData = currData.nextData;
            }

            truckView.transform.localPosition = currData.pos;
            truckView.transform.localRotation = currData.rot;
            currData.curPointTruckNums++;
        }
    }

    /// <summary>
    /// Uses curGrassLawn 0 to 5 to pick grassMat1 to grassMat6 and sets it on every renderer in
    /// Renderss; trucks without a TruckMakeMeganTrans are skipped, and other lawn values log an
    /// error and leave materials as they are.
    /// </summary>
    private void RefreshGrassMat()
    {
        TruckMakeMeganTrans mmtrans;
        Material nextMat;
        foreach (var item in truckList)
        {
            mmtrans = item.gameObject.GetComponentInChildren<TruckMakeMeganTrans>();
            if (mmtrans == null)
                continue;

            nextMat = null;
            switch (GlobalData.Character.curGrassLawn)
            {
                case 0:
                    nextMat = mmtrans.grassMat1;
                    break;

                case 1:
                    nextMat = mmtrans.grassMat2;
                    break;

                case 2:
                    nextMat = mmtrans.grassMat3;
                    break;

                case 3:
                    nextMat = mmtrans.grassMat4;
                    break;

                case 4:
                    nextMat = mmtrans.grassMat5;
                    break;

                case 5:
                    nextMat = mmtrans.grassMat6;
                    break;
            }
            if (nextMat != null)
            {
                if (mmtrans != null)
                {
                    for (int i = 0; i < mmtrans.Renderss.Length; i++)
                    {
                        // Assigns the shared material itself, so no per-renderer copy is made.
                        mmtrans.Renderss[i].sharedMaterial = nextMat;
                    }
                }

            }

            if (nextMat == null)
            {
                ToTool.log(("grass list err"));
            }
        }
    }
}
