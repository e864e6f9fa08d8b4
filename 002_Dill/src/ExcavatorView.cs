/*
 * Drives one excavator through a loop: it moves, digs in place until its load reaches capacity,
 * then parks at a dump point set by its index, where Unload hands over the load and empties it.
 * Update runs the loop as a state machine on unload_state. ChangeUnloadState resets progress on
 * each state change and starts digging on entry to Idle. Each move follows a two-point path
 * sampled by GetPoint as progress goes from 0 to 1. The load grows only through AnimEvent, fed by
 * the model's dig animation. Init must run first, since it sets the target pile, the path and the
 * event handler.
 */
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using DG.Tweening;
using UnityEngine;

public partial class ExcavatorView : MonoBehaviour
{
    public SandCtrlView ctrlView;
    public int index;
    public Animator m_anim;
    private ExcavatorAnimEvent animEvent;
    private Animator move_anim;
    public Transform m_slider;
    public UnityEngine.UI.Image imgFill;
    private SandPileView lastPile;//上一个
    private SandPileView targetPile;//下一个
    public Vector3 startPos;
    public Vector3 endPos;

    /// <summary>
    /// 已获取
    /// </summary>
    public int curGetPileSand;
    /// <summary>
    /// 每次获取比例
    /// </summary>
    private float perSandPercent;
    public ExcavatorState m_state;
    /// <summary>
    /// Drives Update's switch; change it through ChangeUnloadState so that progress and the dig
    /// flag are reset with it.
    /// </summary>
    public ExcavatorUnLoadState unload_state;
    public float curTime;
    public float idleTime;
    public float workTime;
    public float moveTime;
    /// <summary>
    /// Position from 0 to 1 along pathList, reset to 0 on every state change.
    /// </summary>
    public float progress;
    public float moveSpeed;
    /// <summary>
    /// Every path built here holds two points: the current position and the destination.
    /// </summary>
    private List<Vector3> pathList;
    private Vector3 defaultRot;
    /// <summary>
    /// 当前沙量
    /// </summary>
    public Transform trSand;
    /// <summary>
    /// 卸载特效
    /// </summary>
    public ParticleSystem psUnLoadSand;
    public PointData minSandData;
    public PointData maxSandData;
    public Vector3 offset; // 卡车停靠偏移
    public bool MoveWheelMode;
    public ExcavatorData excavatorData;
    public TruckView trucker;
    public int truckModel;
    public virtual void Init(SandCtrlView _ctrlView, int _index)
    {
        ctrlView = _ctrlView;
        index = _index;

        // lastPile starts as the manager's current pile, so FindSandPile does not swap targets on
        // its first call.
        lastPile = SandMgr.Ins.mSandPileView;
        curSandCount = SandMgr.Ins.curSandCount;
        // Integer overload of Random.Range, so this is 1 or 2.
        idleTime = UnityEngine.Random.Range(1, 3);
        SetCurDumpPos(transform.position);
        ChangeUnloadState(ExcavatorUnLoadState.Move);

        FindSandPile(true);
        SetMovePath();

        psSpawn?.gameObject.SetActive(false);

        // The model's animation events (digs) come through ExcavatorAnimEvent.
        animEvent = GetComponentInChildren<ExcavatorAnimEvent>();
        animEvent.eventAction = AnimEvent;
        RefreshData();
    }

    /// <summary>
    /// Resets progress and hides the excavator before handing it back to its control view.
    /// </summary>
    public virtual void Recycle()
    {
        progress = 0;
        gameObject.SetActive(false);
        psSpawn?.gameObject.SetActive(false);
        ctrlView.Recycle(this);
    }

    /// <summary>
    /// Capacity and dig speed come from the sand area's levels, the speed doubled while the
    /// excavator boost runs; a faster excavator also pours into a truck faster (3 seconds at speed 1).
    /// </summary>
    public virtual void RefreshData()
    {
        SandInfo info = SandMgr.Instance.GetInfo(ctrlView.worldID);
        maxSandCount = info.GetData(SandDataType.ExcavatorCapacity).GetValue();
        // Example: a speed value of 1.5 with the boost on gives accMul 3, so the dig animation
        // plays three times as fast and maxUnloadTime is 1 s.
        accMul = info.GetData(SandDataType.ExcavatorSpeed).GetValue() * (SandMgr.Instance.excavatorSpeedUp ? 2 : 1);
        m_anim.speed = accMul;
        maxUnloadTime = 3f / accMul;
    }
    /// <summary>
    /// 设置沙量
    /// </summary>
    /// <param name="_progress"></param>
    public void SetSand(float _progress)
    {
        imgFill.fillAmount = _progress;
        // Sand on the bucket is hidden once the amount taken reaches the capacity and shown below
        // it.
        if (curGetPileSand >= maxSandCount)
        {
            trSand.gameObject.SetActive(false);
        }
        else
        {
            trSand.gameObject.SetActive(true);
        }

    }
    public bool IsFull()
    {
        bool isFull = curGetPileSand >= maxSandCount;

        return isFull;
    }

    /// <summary>
    /// 查找矿堆
    /// </summary>
    private void FindSandPile(bool init = false)
    {
        // Writes this excavator's load to the manager's shared count before looking at piles.
        SandMgr.Ins.curSandCount = curSandCount;
        // The target moves on only when the manager's pile differs from lastPile and the present
        // target is not yet in copySandPileLst; the old target then becomes lastPile.
        if (SandMgr.Ins.mSandPileView != lastPile && !SandMgr.Ins.copySandPileLst.Contains(targetPile))
        {
            lastPile = targetPile;
            targetPile = SandMgr.Ins.mSandPileView;
        }
        // On the first call from Init, targetPile is still null, so it takes the manager's pile
        // and returns before the path, state and rotation steps below.
        if (targetPile == null)
        {
            targetPile = SandMgr.Ins.mSandPileView;
            return;
        }
        // Records the target in the manager's shared list before heading for it.
        SandMgr.Ins.copySandPileLst.Add(targetPile);
        SetPilePath();
        ChangeUnloadState(ExcavatorUnLoadState.Move);
        if (init)
        {
            // Gives a random starting yaw, kept in defaultRot.
            transform.localEulerAngles=new Vector3(0, Random.Range(0, 360), 0);
            defaultRot = transform.localEulerAngles;
        }

    }

    private void SetPilePath()
    {
        Vector3 targetPos = targetPile.defaultPegPoint.position;
        pathList = new List<Vector3>() { transform.position, targetPos };
    }

    private void NextSandPile()
    {
        Debug.LogWarning("下一堆");
        //满了
        if (IsFull())
        {
            SetMoveToIdle();
            return;
        }
    }
    Vector3[] lastPoses;
    public float lastSandCount;
    /// <summary>
    /// Mirrors curGetPileSand every frame in Update and is written to the manager in FindSandPile.
    /// </summary>
    public float curSandCount;
    public float maxSandCount;
    public float maxUnloadTime;
    public Transform trails;

    /// <summary>
    /// Multiplier on Move's progress rate: set to moveSpeed on entering Move or MoveToIdle, and to
    /// 0.3 when a Move path completes.
    /// </summary>
    public float rigSpeed;
    public float accMul;
    public bool stopWork;
    /// <summary>
    /// True while a dig is under way; Update's Idle branch waits on it before moving on.
    /// </summary>
    private bool animWorking;

    /// <summary>
    /// Velocity that SmoothDamp carries between frames in Update's Move branch.
    /// </summary>
    public Vector3 velocity;
    public float smoothTime;
    /// <summary>
    /// The last rotation tween, killed before a new one starts so the tweens do not stack.
    /// </summary>
    private Tweener tweenerRot;
    private void SetMovePath()
    {
        // Relies on defaultPegPointPos, so SetCurDumpPos must have run first; Init calls this
        // after FindSandPile, so this path replaces the pile path.
        Vector3 targetPos = defaultPegPointPos;
        pathList = new List<Vector3>() { transform.position, targetPos };
    }
    private void Update()
    {
        curSandCount = curGetPileSand;
        switch (unload_state)
        {
            // Once the dig flag is off, a partial load goes back to Move and a full one heads to
            // the dump point. While full, this repeats from the current spot each time MoveToIdle
            // finishes, until Unload empties it.
            case ExcavatorUnLoadState.Idle:
                if (curGetPileSand < maxSandCount)
                {
                    if (!animWorking)
                    {
                        ChangeUnloadState(ExcavatorUnLoadState.Move);
                    }
                }
                else if (curGetPileSand >= maxSandCount)
                {
                    if (!animWorking)
                    {
                        Debug.LogError("空闲逻辑：移动到等待点");
                        SetMoveToIdle();
                    }
                }
                break;
            case ExcavatorUnLoadState.Move:
                if (curGetPileSand < maxSandCount)
                {
                    // Farther than 5 units from the pile it follows pathList; within 5 units it
                    // eases toward the pile and switches to MoveToIdle.
                    if (Vector3.Distance(transform.position, targetPile.transform.position) > 5f)
                    {
                        // Progress grows by 0.25 × rigSpeed per second. With rigSpeed 2 and 0.02 s
                        // frames that is 0.01 a frame, so the path takes 100 frames.
                        if (progress < 1)
                            progress += Time.deltaTime * 0.25f * rigSpeed;
                        else
                        {
                            // At the end of the path rigSpeed drops to 0.3, and Idle starts
                            // digging.
                            progress = 0f;
                            rigSpeed = 0.3f;
                            Debug.LogError("移动逻辑：挖矿");
                            ChangeUnloadState(ExcavatorUnLoadState.Idle);
                        }
                        Vector3 point = GetPoint(progress, pathList);
                        // SmoothDamp eases toward the path point over about smoothTime seconds,
                        // carrying velocity between frames.
                        transform.position = Vector3.SmoothDamp(transform.position, point, ref velocity, smoothTime);
                        if (point != transform.position)
                        {
                            // This local shadows the defaultRot field; the angles come from the
                            // LookAt2D extension.
                            Quaternion defaultRot = Quaternion.Euler(transform.LookAt2D(point));
                            tweenerRot?.Kill();
                            tweenerRot = transform.DOLocalRotateQuaternion(defaultRot, 1.5f);
                        }
                    }
                    else
                    {
                        // Lerp by deltaTime closes that fraction of the gap in one frame; the
                        // state change follows at once.
                        transform.position = Vector3.Lerp(transform.position, targetPile.transform.position, Time.deltaTime);
                        SetMoveToIdle();
                    }
                }
                else if (curGetPileSand >= maxSandCount)
                {
                    SetMoveToIdle();
                }
                break;
            case ExcavatorUnLoadState.MoveToIdle:
                // There is no rigSpeed factor here, so progress always takes 4 s to reach 1.
                if (progress < 1)
                    progress += Time.deltaTime * 0.25f;
                else
                {
                    progress = 0f;
                    // Recomputes the dump point from index; the position passed in is not used.
                    SetCurDumpPos(transform.position);
                    ChangeUnloadState(ExcavatorUnLoadState.Idle);
                }
                // The sampled point is shifted 0.3 on x and z, and Lerp by deltaTime closes only
                // part of the gap each frame, so the excavator eases in.
                Vector3 point2 = GetPoint(progress, pathList) + new Vector3(0.3f, 0, 0.3f);
                transform.position = Vector3.Lerp(transform.position, point2, Time.deltaTime);
                // Turns toward a fixed yaw of 25 degrees, keeping x and z; a new 1.5 s tween
                // starts on every frame of this state.
                Quaternion defaultRot2 = Quaternion.Euler(transform.rotation.eulerAngles.x, 25, transform.rotation.eulerAngles.z);
                transform.DORotateQuaternion(defaultRot2, 1.5f);
                break;
        }
    }

    public void CountProgress(int maxSandCount)
    {

    }

    private void Move(ExcavatorState nextState)
    {

    }
    #region 状态机

    private void ChangeState(ExcavatorState _state)
    {

    }
    #endregion
    #region 折线动画算法
    Vector3 defaultPegPointPos;

    /// <summary>
    /// The point at progress 0..1 along the polyline path.
    /// </summary>
    private Vector3 GetPoint(float _progress, List<Vector3> path)
    {
        // f spans 0 to Count-1. With three points and progress 0.75, f is 1.5 and i is 1, so the
        // result is halfway from path[1] to path[2].
        float f = Mathf.Clamp01(_progress) * (path.Count - 1);
        // At progress 1, f equals Count-1, so the Min keeps i on the last segment and the result
        // is the final point; the path needs at least two points.
        int i = Mathf.Min((int)f, path.Count - 2);
        return Vector3.Lerp(path[i], path[i + 1], f - i);
    }
    private void SetCurDumpPos(Vector3 pos)
    {
        // Dump points sit in a row along x at z -4.1: index 0 gives x 4.8, and index 2 gives x
        // 14.4.
        defaultPegPointPos = new Vector3(4.8f * (index + 1), 0, -4.1f);
    }

    #endregion

    #region 新折现

    /// <summary>
    /// Entering any state resets progress to 0; Idle starts digging while not full; Move and
    /// MoveToIdle also restore rigSpeed and clear the working flag.
    /// </summary>
    public void ChangeUnloadState(ExcavatorUnLoadState _state)
    {
        unload_state = _state;
        switch (_state)
        {
            case ExcavatorUnLoadState.Idle:
                curTime = 0;
                progress = 0f;
                // At its place it digs until full.
                if (!IsFull())
                {
                    // The flag makes Update's Idle branch wait; AnimEvent clears it once the load
                    // is full.
                    curAnimWorking(true);
                    m_anim.Play("Dig");
                }
                break;
            case ExcavatorUnLoadState.Move:
                progress = 0f;
                rigSpeed = moveSpeed;
                curAnimWorking(false);
                break;
            case ExcavatorUnLoadState.MoveToIdle:
                progress = 0f;
                rigSpeed = moveSpeed;
                curAnimWorking(false);
                break;
        }
    }
    /// <summary>
    /// A full excavator waits for a truck and pours everything into it.
    /// </summary>
    public bool CanUnload()
    {
        bool isCanGet = IsFull();
        return isCanGet;
    }

    public int Unload()
    {
        // With a capacity of 20 and a full load this returns 20. Once Update is in Idle again, it
        // sees a partial load and goes back to Move.
        int outCount = curGetPileSand;
        curGetPileSand = 0;
        curSandCount = 0;
        PlayPsUnload();

        return outCount;
    }

    /// <summary>
    /// 播放卸料动画特效
    /// </summary>
    /// <param name="play"></param>
    public virtual void PlayPsUnload(bool play = true)
    {
        if (play)
            psUnLoadSand?.gameObject.SetActive(true);
        else
            psUnLoadSand?.gameObject.SetActive(false);
    }

    public virtual void SetUnloadProgress(float _progress)
    {
        // Used for digging as well; AnimEvent passes the load divided by the capacity.
        imgFill.fillAmount = _progress;
    }

    public SandPileView GetCurPile()
    {
        return targetPile;
    }

    private void SetMoveToIdle()
    {
        // The guard stops the path being rebuilt on every frame, since the Move branch calls this
        // each frame while full.
        if (unload_state == ExcavatorUnLoadState.MoveToIdle)
            return;
        Vector3 defaultPos = defaultPegPointPos;
        // Parks 1.5 past the dump point on z. For index 0 the path ends at (4.8, 0, -2.6), and
        // MoveToIdle's offset makes the aim (5.1, 0, -2.3).
        defaultPos.z += 1.5f;
        lastPoses = new Vector3[2] { transform.position, defaultPos };
        pathList = new List<Vector3>(lastPoses);
        ChangeUnloadState(ExcavatorUnLoadState.MoveToIdle);
    }
    #endregion
    #region  加速
    /// <summary>
    /// 点击加速
    /// </summary>
    public bool clickSpeedUp;
    private float curSpeedUpTime;
    private float maxSpeedUpTime;
    /// <summary>
    /// 加速挖矿更新
    /// </summary>
    public void SpeedUpUpdate()
    {

    }

    /// <summary>
    /// 点击加速
    /// </summary>
    public void ClickSpeedUp()
    {

    }
    #endregion

    #region 动画
    private ParticleSystem psSpawn;
    /// <summary>
    /// A dig keyframe of the model's animation: one bucket of sand, until full.
    /// </summary>
    private void AnimEvent(int value)
    {
        // The load is capped at capacity. With capacity 20, a load of 18 and an event value of 5,
        // the load becomes 20, the fill 1.0, and digging stops.
        curGetPileSand = Mathf.Min(curGetPileSand + value, (int)maxSandCount);
        SetUnloadProgress(curGetPileSand / maxSandCount);
        if (IsFull())
            curAnimWorking(false);
    }
    private void OnMouseDown()
    {

    }
    #region 出生动画
    public void PlaySpawnFx()
    {
    }
    #endregion
    void curAnimWorking(bool working)
    {
        // Sets only the flag; the animator is not touched.
        animWorking = working;
    }
    #endregion
}
