using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 运砂车view
/// </summary>
public partial class TruckView : MonoBehaviour
{
    /// <summary>
    /// Selects which per-frame routine Update runs: FreeWalk calls Move, ToDrift and
    /// DriftToExcavator call MoveInPath, Drift calls Loading, and Transport and Exit call
    /// MoveOnPath.
    /// </summary>
    public TruckState m_state;
    public Transform truckBox; // 货箱
    public Transform trSand; // 砂石
    public PointData minSandData, maxSandData; // 砂石起始点与目标点
    protected List<RotateProxy> wheelList;
    private float curDis; // 行驶距离
    public float progress; // 进度
    protected PointData curPoint; // 当前位置数据
    private float speed; // 当前速度
    public ExcavatorView targetExcavator; // 目标挖机
    public Vector3[] bezierPath;        // 贝塞尔路径
    public float bezierLength;          // 贝塞尔路径长度
    private int lastSandCount; // 上一次砂石数量
    public int curSandCount; // 当前砂石数量
    public float maxSandCount; // 满载砂石数量
    private float curLoadingTime; // 装载砂石当前时间
    private float maxLoadingTime; // 装载砂石时间
    private Ray m_ray;
    private float rayLength; // 射线长度
    public LayerMask rayMask; // 射线遮罩层
    private RaycastHit rayHit; // 碰撞数据信息
    public Transform trails; // 拖尾

    private Tweener tweenerMove, tweenerRot; // 动画
    private Transform trail2;

    public ResearchChangeProxy mrCar;
    private List<ResearchChangeProxy> mrWheelList;
    private bool wheelOpen; // 车轮是否转动
    public Vector3 offset; // 路径偏移
    private bool isRayHit; // 射线是否命中
    private float curRayTime;
    private float checkRayTime; // 射线检测间隔

    public TruckCtrlView ctrlView; // 所属的卡车管理
    protected PointData IsEx = new PointData(); // 路径起点
    private readonly Queue<int> opQueSand = new Queue<int>(); // 待装的砂石
    private bool isOwnerTransform;
    public bool isLoad2;
    private float pathDis; // 运输/离开路径上的距离

    /// <summary>
    /// Collects the wheel rotators, the research render proxies and the sand mesh, and hides the
    /// cargo box. Init must run before Spawn, Recycle or SetWheel, because they all use wheelList
    /// and trSand.
    /// </summary>
    public virtual void Init()
    {
        if (gameObject.GetComponent<TruckView>() == null)
        {
            gameObject.AddComponent<TruckView>();
            truckBox=transform.Find("Truck/Body/Bucket");
        }
        truckBox.gameObject.SetActive(false);

        wheelList = new List<RotateProxy>();
        Transform eyeTr = transform.Find("Truck/0001");
        if (eyeTr != null)
        {
            mrCar = eyeTr.GetComponent<ResearchChangeProxy>();
            mrWheelList = new List<ResearchChangeProxy>();
        }

        // Wheel names skip index 6. For i up to 5 the name is "wheel" + i, and above that it is i
        // + 1, so i = 6 finds "wheel7" and i = 9 finds "wheel10". Missing wheels are skipped.
        for (int i = 0; i < 10; i++)
        {
            Transform tr = transform.Find("Truck/wheel" + (i > 5 ? (i + 1) : i));
            if (tr != null)
            {
                RotateProxy rp = tr.GetComponent<RotateProxy>();
                if (rp == null)
                {
                    rp = tr.gameObject.AddComponent<RotateProxy>();
                }
                rp.InitProxy();
                wheelList.Add(rp);

                // Wheel render proxies are gathered only when the body proxy "0001" exists. A
                // child "0002" is used first, and the wheel's own component is the fallback.
                if (mrCar)
                {
                    Transform tr2 = tr.Find("0002");
                    if (tr2)
                    {
                        var rc = tr2.GetComponent<ResearchChangeProxy>();
                        if (rc)
                        {
                            mrWheelList.Add(rc);
                        }
                    }
                    else
                    {
                        var rc= tr.GetComponent<ResearchChangeProxy>();
                        if (rc)
                        {
                            mrWheelList.Add(rc);
                        }
                    }
                }
            }
        }

        // The sand stays hidden until SetSand positions it by load progress.
        trSand = transform.Find("Truck/Body/Bucket/Sand");
        trSand.SetActive(false);

    }

    /// <summary>
    /// Parks the truck at the hide position, clears load and ray timers, and removes it from
    /// SpeedTimeScale so speed scaling stops applying to it. Tweens are paused, not killed, so they
    /// remain available.
    /// </summary>
    public virtual void Recycle()
    {
        transform.parent = null;
        transform.position = GameSpawnData.hideVec;
        lastSandCount = 0;
        curSandCount = 0;
        curLoadingTime = 0;
        curRayTime = 0;
        SpeedTimeScale.RemoveEntity(this);

        if (DOTween.IsTweening(trails))
            DOTween.Pause(trails);

        if (DOTween.IsTweening(gameObject))
            DOTween.Pause(gameObject);

        ShowBox(false);
        ClearSand();
        SetWheel(false);
    }

    /// <summary>
    /// Registers with SpeedTimeScale at the base truck multiplier plus the ad multiplier. For
    /// example, 1.5 + 0.5 gives 2.
    /// </summary>
    public virtual void RefreshData()
    {
        lastSandCount = 0;
        curSandCount = 0;
        curLoadingTime = 0;
        curRayTime = 0;
        SpeedTimeScale.AddEntity(this, GlobalData.GameBase.truckSpeedUpMul + ADUpMgr.Instance.totalSpeedUpMul);
    }

    /// <summary>
    /// The truck is reset to the spawn point before SetBezier, because the curve starts at
    /// transform.position.
    /// </summary>
    public virtual void Spawn(float offset)
    {
        ClearSand();
        opQueSand.Clear();
        isRayHit = false;
        transform.ResetChildPosRot(ctrlView.spawnPos.transform);
        SetWheel(true);
        SetTargetExcavator(ctrlView.sandCtrl.GetExcavator(ctrlView.viewList.IndexOf(this)));
        m_state = TruckState.ToDrift;
    }

    /// <summary>
    /// Takes the truck into a new layout: its controller, its model parts, its speed, and a fresh
    /// start at the spawn point.
    /// </summary>
    public void Reset()
    {
        ctrlView = GetComponentInParent<TruckCtrlView>();
        Init();
        RefreshData();
        Spawn(0);
    }

    /// <summary>
    /// While loading, the sand the excavator pours is added to the load; the loading time is the
    /// excavator's unload time.
    /// </summary>
    protected void Update_SandOp()
    {
        if (m_state == TruckState.Drift && targetExcavator.CanUnload())
        {
            maxLoadingTime = targetExcavator.maxUnloadTime;
            curSandCount += targetExcavator.Unload();
        }
    }

    private void Update()
    {
        switch (m_state)
        {
            case TruckState.FreeWalk:
                Move();
                break;
            case TruckState.ToDrift:
                MoveInPath();
                break;
            case TruckState.Drift:
                Loading();
                break;
            case TruckState.DriftToExcavator:
                MoveInPath();
                break;
            case TruckState.Transport:
            case TruckState.Exit:
                MoveOnPath();
                break;

        }
        Update_SandOp();
        float scalea = 1;
        // The sphere position passed to render proxies is scaled by 0.11 when a
        // TruckMakeMeganTrans child exists, and by 0.3 otherwise.
        scalea = GetComponentInChildren<TruckMakeMeganTrans>() ? 0.11f : 0.3f;
        if (mrWheelList != null)
        {
            for (int i = 0; i < mrWheelList.Count; i++)
            {
                mrWheelList[i].SetSphereVector(transform.position*scalea + new Vector3(0,0.1f,0));
            }
            if (mrCar)
            {
                mrCar.SetSphereVector(transform.position * scalea + new Vector3(0, 0.1f, 0) + transform.forward * 0.1f);
            }
        }
        // CheckRay reuses a cached hit while this countdown is above zero.
        if (checkRayTime > 0)
            checkRayTime -= Time.deltaTime;

    }

    /// <summary>
    /// When the click boost runs out, the normal multiplier is restored once. After that,
    /// curSpeedUpTime stays at or below zero and the method returns early.
    /// </summary>
    public void SpeedUpUpdate()
    {
        if (curSpeedUpTime <= 0)
            return;

        curSpeedUpTime -= Time.deltaTime;
        if (curSpeedUpTime <= 0)
        {
            SpeedTimeScale.ChangeSpeed(this, GlobalData.GameBase.truckSpeedUpMul + ADUpMgr.Instance.totalSpeedUpMul);
        }
    }

    /// <summary>
    /// The truck leaves FreeWalk as soon as the ray check reports no hit.
    /// </summary>
    public void Move()
    {
        if (!CheckRay() || !isRayHit)
        {
            NextState();
            return;
        }

        // Distance per frame is half the base speed × deltaTime × the global truck speed. For
        // example, base 4, dt 0.02 and truckSpeed 1 give 0.04.
        speed = GlobalData.GameBase.truckSpeedBase / 2;
        curDis = speed * Time.deltaTime * GlobalDataManager.truckSpeed;
        curPoint.passDis += curDis;

        // When the segment is overrun, the truck snaps to the segment's end point, advances to the
        // next point and snaps to that point's position. Any leftover distance is not carried into
        // the new segment.
        if (curPoint.passDis > curPoint.length)
        {
            transform.position = curPoint.forPos;
            curPoint = curPoint.GetNextData(false);
            transform.position = curPoint.forPos;
        }
        transform.Translate(transform.forward * curDis, Space.World);

    }
    /// <summary>
    /// 在路径上移动
    /// </summary>
    public void MoveInPath(bool resetDis = true)
    {
        // The truck's SpeedTimeScale factor multiplies the base speed. When resetDis is false,
        // curDis stays 0 and the truck does not advance.
        curDis = 0;

        if (resetDis)
        {
            curDis = GlobalData.GameBase.truckSpeedBase * Time.deltaTime * SpeedTimeScale.GetSpeed(this);
            curPoint.passDis += curDis;
        }
        else
            curPoint.passDis += curDis;

        // Clamping holds passDis within [0, length], so the truck stops at the end of the path
        // instead of running past it.
        curPoint.passDis = Mathf.Clamp(curPoint.passDis,0.0f, curPoint.length);

        if (curPoint.nextData == null || curPoint.lastData == null)
        {
            Debug.LogError("发生了错误" + curPoint.length);
        }

        // Position and rotation are both sampled from the path at the same distance, so facing
        // always follows the curve.
        transform.position = curPoint.GetPonitForMove(curPoint.passDis, out float offset);
        transform.eulerAngles = -curPoint.GetPonitRotForMove(curPoint.passDis);

        // The end of the path ends this leg.
        if (curPoint.passDis >= curPoint.length)
            NextState();
    }

    /// <summary>
    /// 在运输/离开路径上移动: Transport follows the controller's Transport path to the machine,
    /// Exit its Exit path back; the end of the path ends the leg.
    /// </summary>
    public void MoveOnPath()
    {
        PathProxy path = ctrlView.GetSpline(m_state == TruckState.Transport ? TruckPathType.Transport : TruckPathType.Exit);
        pathDis += GlobalData.GameBase.truckSpeedBase * Time.deltaTime * SpeedTimeScale.GetSpeed(this);
        PointData point = path.GetPoint(pathDis, out progress);
        transform.position = path.transform.position + point.Pos;
        transform.rotation = point.Rot;
        if (progress >= 1)
            NextState();
    }
    /// <summary>
    /// 在下一个状态的衔接
    /// </summary>
    public void NextState()
    {
        // Handles the transition out of the current state. Drift starts the turn and the trail
        // swap, DriftToExcavator sets off on the transport path, Transport unloads at the machine
        // and leaves by the exit path, and Exit starts the round again from the spawn point.
        switch (m_state)
        {
            case TruckState.ToDrift:
                if (DOTween.IsTweening(gameObject))
                    DOTween.Pause(gameObject);
                m_state = TruckState.Drift;
                MusicPlayMgr.Instance.PlayAudioSecondTwice();
                SetWheel(false);
                break;
            case TruckState.Drift:
                // Over 0.5 seconds, the truck turns to face opposite the excavator's forward
                // direction.
                tweenerRot = DOTween.To(() => transform.forward, x => transform.forward = x, -targetExcavator.transform.forward, 0.5f);

                // A drift trail is spawned at the truck's trail. It is then detached so it stays
                // in the world where the drift was, for its second; the truck keeps its own trail
                // for the next drift.
                trail2 = BasePoolManager.Spawn(PoolManagerType.DriftTrail, PoolClip.OneSecond, trails.parent).transform;
                trail2.ResetChildPosRot(trails);                

                tweenerMove?.Play();
                trail2.SetParent(null);
                trail2.Find("0").gameObject.SetActive(false);
                trail2.Find("1").gameObject.SetActive(false);
                m_state = TruckState.DriftToExcavator;
                break;
            case TruckState.DriftToExcavator:
                if (DOTween.IsTweening(gameObject))
                    DOTween.Pause(gameObject);
                pathDis = 0;
                SetWheel(true);
                m_state = TruckState.Transport;
                break;
            case TruckState.Transport:
                // 卸载砂石: the load goes into the machine's stock.
                MachineMgr.Instance.GetInfo(ctrlView.worldID).AddSand(curSandCount);
                lastSandCount = 0;
                curSandCount = 0;
                ShowBox(false);
                ClearSand();
                pathDis = 0;
                m_state = TruckState.Exit;
                break;
            case TruckState.Exit:
                Spawn(0);
                break;
        }
    }

    public void SetTargetExcavator(ExcavatorView excavator)
    {
        // Changing the target rebuilds the curve from the truck's current position.
        this.gameObject.name = "dump_truck";
        this.targetExcavator = excavator;
        SetBezier();
    }

    #region 装载/卸载砂石
    /// <summary>
    /// 装载砂石
    /// </summary>
    public void Loading()
    {
        // Returns while no new sand has arrived, so loading time only accumulates while there is
        // load to show.
        if (lastSandCount >= curSandCount)
        {
            return;
        }

        curLoadingTime += Time.deltaTime;
        progress = curLoadingTime / maxLoadingTime;
        // Interpolates the displayed count. For example, last 2, current 6 and progress 0.5 give
        // 4, and with maxSandCount 10 the sand is drawn at 0.4. The sand lies in the box, so the
        // box shows from the first sand poured.
        float tempCount = lastSandCount + (curSandCount - lastSandCount) * progress;
        ShowBox(true);
        SetSand(tempCount / maxSandCount);

        // Loading finishes only when both the count and the time have been reached. Then
        // lastSandCount catches up, so the next call returns early.
        if (tempCount >= curSandCount && curLoadingTime >= maxLoadingTime)
        {
            curLoadingTime = 0;
            lastSandCount = curSandCount;
            ShowBox(true);
            SetSand(curSandCount / maxSandCount);
            NextState();
        }
    }

    #endregion 装载/卸载砂石

    #region UI显示
    /// <summary>
    /// 显示货箱
    /// </summary>
    public void ShowBox(bool show)
    {
        truckBox.gameObject.SetActive(show);
    }

    /// <summary>
    /// 清除砂石
    /// </summary>
    public void ClearSand()
    {
        trSand.SetActive(false);
    }

    #endregion UI显示

    /// <summary>
    /// 设置车轮状态
    /// </summary>
    private void SetWheel(bool run)
    {
        // Starting the wheels resets progress to 0. Stopping them passes the current progress
        // through unchanged.
        if (run)
        {
            progress = 0;
        }

        for (int i = 0; i < wheelList.Count; i++)
        {
            wheelList[i].StartProxy(progress);
        }
        wheelOpen = run;
    }

    /// <summary>
    /// 按进度设置砂石大小
    /// </summary>
    public void SetSand(float progress)
    {
        trSand.SetActive(true);
        // Position follows progress directly.
        trSand.position = Vector3.Lerp(minSandData.pos, maxSandData.pos, progress);
        // Rotation lags by 0.35, and Quaternion.Lerp clamps its parameter, so the rotation stays
        // at min until progress passes 0.35.
        trSand.rotation = Quaternion.Lerp(minSandData.rot, maxSandData.rot, progress - 0.35f);
    }

    /// <summary>
    /// 设置贝塞尔路径
    /// </summary>
    public virtual void SetBezier()
    {
        bezierPath = null;
        Vector3 a = transform.position;
        Vector3 c;
        Vector3 b;

        // The curve is built to the target excavator; each pass over its siblings builds the same
        // curve.
        Transform excavatorParent = targetExcavator.transform.parent;
        int parentChildCount = excavatorParent.childCount;
        ExcavatorView ex;
        Vector3 ah0;

        for (int j = 0; j < parentChildCount; j++)
        {
            ex = targetExcavator;
            targetExcavator = ex;
            c = ex.transform.position + ex.GetComponent<ExcavatorView>().offset;
            ah0 = targetExcavator.transform.forward;

            // The control point is the midpoint, pulled back along the excavator's forward by 30%
            // of the distance and lowered by offset.y. For example, a = (0,0,0), c = (10,0,0) and
            // forward (0,0,1) give b = (5, -offset.y, -3).
            b = Vector3.Lerp(a, c, 0.5f) - (ah0.normalized * Vector3.Distance(a, c) * .3f) - new Vector3(0, offset.y, 0);
            bezierPath = BezierUtils.MakeCurve(a, b, c);

            BezierUtils.CalculateBezierLength(bezierPath, 20);
            progress = 0;

            curPoint = BezierUtils.MoveOnBezier(bezierPath, 1, IsEx,ex.MoveWheelMode);

            // Links IsEx and the first curve point both ways, so path walking can step between
            // them.
            IsEx.nextData = curPoint;
            curPoint.lastData = IsEx;
        }
    }

    public virtual void ToExcavator()
    {
        transform.SetParent(OperationCenter.Instance.truckParent);
    }

    public virtual Vector3 GetExcavatorPos()
    {
        // Cross(forward, up) is a horizontal side vector, so the point is 0.6 to one side of the
        // excavator. Its height is the truck's own, not the excavator's.
        Vector3 vec = targetExcavator.transform.position + Vector3.Cross(targetExcavator.transform.forward, Vector3.up) * 0.6f;
        vec.y = transform.position.y;

        return vec;
    }



    #region 射线检测

    /// <summary>
    /// 检测射线
    /// </summary>
    public bool CheckRay()
    {
        // A hit is trusted for up to 3 seconds after it is found, without casting again.
        if (isRayHit && checkRayTime > 0)
            return true;

        // The probe grows by deltaTime each frame and falls back to 1 once it exceeds 10, so the
        // ray reaches further the longer nothing is hit.
        rayLength += Time.deltaTime;
        if (rayLength > 10)
            rayLength = 1;

        // While clickSpeedUp is set, no ray is cast and a hit is always reported, so the truck
        // keeps moving.
        if (!clickSpeedUp)
        {
            // The ray starts 1.5 above the truck and points along its forward direction, masked to
            // this truck's own layer.
            m_ray = new Ray(transform.position + Vector3.up * 1.5f, transform.forward);
            if (Physics.Raycast(m_ray, rayLength, rayMask))
            {
                isRayHit = true;
                rayLength = 1;
                Debug.DrawRay(m_ray.origin, m_ray.direction * 100, Color.red, 2f);

                checkRayTime = 3f;
                return true;
            }
            else
            {
                isRayHit = false;
            }

            return false;
        }

        isRayHit = true;
        return true;
    }

    #endregion 射线检测

    public bool clickSpeedUp;  // 点击加速的效果

    private float curSpeedUpTime, maxSpeedUpTime;

    public void ClickSpeedUp()
    {
        // The boost lasts truckClickUpTime seconds, after which SpeedUpUpdate restores the normal
        // multiplier.
        curSpeedUpTime = GlobalData.GameBase.truckClickUpTime;
        SpeedTimeScale.ChangeSpeed(this, GlobalData.GameBase.truckClickUpSpeed + ADUpMgr.Instance.totalSpeedUpMul);
    }

    private void OnMouseDown()
    {
        // Taps are ignored outside play, when click time is configured as zero or less, and in any
        // state other than FreeWalk.
        if (GameStateController.Instance.battleState != GameBattleState.play)
        {
            return;
        }

        if (GlobalData.GameBase.truckClickUpTime <= 0)
            return;

        if (m_state == TruckState.FreeWalk)
            clickSpeedUp = true;
    }

    public virtual void RefreshResearchView()
    {
        // Without a research map, all proxies return to their default render.
        if (GlobalConfig.researchMap == null)
        {
            if (mrCar)
            {
                mrCar.ResetRender();
            }
            if (mrWheelList != null)
            {
                for (int i = 0; i < mrWheelList.Count; i++)
                {
                    mrWheelList[i].ResetRender();
                }
            }
            return;
        }


        if (this.mrCar == null)
        {
            Transform tr = transform.Find("0001");
            if (tr != null)
            {
                mrCar = tr.GetComponent<ResearchChangeProxy>();
            }
        }

        // The body and each wheel fall back to their default render when their index has no entry.
        if (mrCar != null)
        {
            if (GlobalConfig.researchMap.ContainsKey(mrCar.index))
            {
                ResearchAsset asset = GlobalConfig.researchMap[mrCar.index];
                mrCar.SetRender(asset.material, asset.mesh);
            }
            else
            {
                mrCar.ResetRender();
            }
        }

        if (mrWheelList == null) return;

        for (int i = 0; i < mrWheelList.Count; i++)
        {
            if (mrWheelList[i] == null)
            {
                continue;
            }

            if (GlobalConfig.researchMap.ContainsKey(mrWheelList[i].index))
            {
                ResearchAsset asset = GlobalConfig.researchMap[mrWheelList[i].index];
                mrWheelList[i].SetRender(asset.material, asset.mesh);
            }
            else
            {
                mrWheelList[i].ResetRender();
            }
        }
    }

    private ParticleSystem psSpawn;
    /// <summary>
    /// Bricks of a type the machine puts onto this truck: they count with its load.
    /// </summary>
    public void TransferBricks(int type, int count)
    {
        curSandCount += count;
    }

    /// <summary>
    /// The machine's work for an unload runs at once: the truck is at the machine.
    /// </summary>
    public void UnloadSeeSceneCallback(System.Action callback)
    {
        callback();
    }

    public void PlaySpawnFx()
    {
        // The spawn particle is created once and reused for every later call.
        if (psSpawn == null)
        {       
            psSpawn = BasePoolManager.Spawn(PoolManagerType.TruckSpawnParticle, PoolClip.OneSecond, isOwnerTransform ? transform : transform.parent);
            this.psSpawn.transform.localPosition = new Vector3(0, 12.45f, 0);
            this.psSpawn.transform.localEulerAngles = Vector3.zero;
        }
                
        this.psSpawn.Play();

    }

}
