/*
 * Drives one order building in the scene: Init builds its stand points and UI references, asks
 * OrderData for an order, picks the first locked area and creates an AreaBuilding when none is
 * set. RefreshUI and RefreshUnlock then switch between the unlock price, the order bar and the
 * finished state by orderInfo.timeType, while Update animates lastProgress toward curProgress and
 * feeds the model viewer. Callers pass a forklift position to GetPoint for a stand point and call
 * GetBrickPoint for a brick point; Recycle and Complete free them again. Clicks on the building,
 * its finish buttons or its unlock button route through Click, OnOrderClick and OnUnlockClick to
 * the camera, the area manager and OrderData. Init must run before any other member, since the
 * point lists and UI fields are set there.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public partial class BuildingView : MonoBehaviour
{
    private List<BuildingPoint> pointList;
    /// <summary>
    /// One hidden point per stand point, placed 1.5 units along the stand point's local x and z;
    /// GetBrickPoint hands these out in list order.
    /// </summary>
    private List<BuildingPoint> offsetPointList;
    public OrderInfo orderInfo;
    private Transform uiTr;
    private Transform bldUI;
    private Animator animBld;
    private Slider sliderProgress;
    private Slider sliderTimeProgress;
    private Text txtProgress;
    private Text txtTimeProgress;
    private Text txtFinshed;
    private Button btnFinished;
    private Button btnOutTime;
    private Transform unlockUI;
    private Text txtUnlockCost;
    private Image imgLock;
    private Button btnUnlock;
    private ParticleSystem psSmoke;
    private float curHeight, offsetHeight;
    public BuildingArea curArea;
    private List<BuildingArea> areaList;
    public bool canClick;
    private float curTime;
    private float refreshTime;
    /// <summary>
    /// Bricks already placed by AddBrick's animated path; from 3 on, AddBrick only plays the
    /// build-up animation.
    /// </summary>
    private int curBrickCount;
    private ParticleSystem psUpgrade;
    private Vector3 psUpgradePos;
    /// <summary>
    /// The bought area whose model shows the order's building; the model viewer is that area.
    /// </summary>
    public BaseAreaBuilding areaBuilding;
    private BaseAreaBuilding modelViewer { get { return areaBuilding; } }
    private int singleIndex, workerIndex;
    private bool isShow, inView;
    /// <summary>
    /// lastProgress is the animated progress shown while timeSet equals TIME_MAX, and curProgress
    /// is its target; workerTime feeds the time bar and is overwritten by RefreshProgress.
    /// </summary>
    private float workerTime, lastProgress, curProgress, maxTime;

    private void SetMaxTime(double time)
    {
        maxTime = (float)time;
    }

    private void SetWorkerTime(float time)
    {
        workerTime = time;
    }

    public void Init()
    {
        // The scene's one view is set up once; a later spawn (world change) takes the world's order.
        if (pointList != null)
        {
            // Re-entry only rebinds the order and redraws; the points and listeners from the first
            // call stay, so they are not added twice.
            OrderData.Instance.CreateOneOrder(this);
            RefreshUI();
            return;
        }
        // 建筑碰撞组件
        gameObject.AddComponent<BoxCollider>().size = new Vector3(3f, 3.5f, 3f);
        // 通过子物体生成建筑点
        pointList = new List<BuildingPoint>();
        offsetPointList = new List<BuildingPoint>();
        // Needs the children TravArea (each with a MeshRenderer), RelativeUI/BuildingUI,
        // RelativeUI/PsUpgrade, RelativeUI/UnLockUI, PieceTr/BtnFinsh, PsSmoke and at least one
        // BuildingArea; a missing one ends Init with an exception.
        Transform travAreaTr = transform.Find("TravArea");
        foreach (Transform _tr in travAreaTr)
        {
            BuildingPoint temp = new BuildingPoint();
            temp.buildingView = this;
            temp.tr = _tr;
            // The marker's mesh is hidden; only its transform is used as a position.
            _tr.GetComponent<MeshRenderer>().enabled = false;
            pointList.Add(temp);
            BuildingPoint offsetTemp = new BuildingPoint();
            offsetTemp.buildingView = this;
            // The offset marker is an inactive child so it moves with its stand point; an inactive
            // object's transform still reports its position.
            GameObject go = new GameObject();
            go.transform.SetParent(_tr);
            go.transform.localPosition = new Vector3(1.5f, 0f, 1.5f);
            go.SetActive(false);
            offsetTemp.tr = go.transform;
            offsetPointList.Add(offsetTemp);
        }

        uiTr = transform.Find("RelativeUI");
        bldUI = uiTr.Find("BuildingUI");
        animBld = bldUI.GetComponent<Animator>();
        psUpgrade = transform.Find("RelativeUI/PsUpgrade").GetComponent<ParticleSystem>();
        // The starting local position is kept so PlayUpgradeEffect can put the effect back there.
        psUpgradePos = psUpgrade.transform.localPosition;
        psUpgrade.Init();

        SetMaxTime(0);
        SetWorkerTime(0);
        //进度条
        sliderProgress = bldUI.Find("SliderProgress").GetComponent<Slider>();
        txtProgress = sliderProgress.transform.Find("TxtProgress").GetComponent<Text>();
        //时间进度条
        sliderTimeProgress = bldUI.Find("SliderTimeProgress").GetComponent<Slider>();
        txtTimeProgress = sliderTimeProgress.transform.Find("TxtTime").GetComponent<Text>();
        curHeight = 0f;
        offsetHeight = 0f;
		
        //完成
        txtFinshed = bldUI.Find("TxtFinshed").GetComponent<Text>();
        btnFinished = bldUI.Find("BtnFinished").GetComponent<Button>();
        Transform btnTr = transform.Find("PieceTr/BtnFinsh");
        // Clicks on the world-space finish button and on the UI finish button both end in
        // OnOrderClick.
        btnTr.gameObject.AddComponent<OrderBuildingUI>().SetAction(delegate
        {
            OnOrderClick();
        });
        btnFinished.onClick.AddListener(OnOrderClick);
		
        btnOutTime = bldUI.Find("BtnOutTime").GetComponent<Button>();
        // The out-time button makes the camera follow this building, passing 3.5, and opens the
        // manager card panel for the order's time type on its first tab.
        btnOutTime.gameObject.AddListener(delegate
        {
            ViewModelCameraCtrl.Instance.StartFollow(gameObject, 3.5f, false);
            InUIManager.Instance.OpenUI(Consts.F_Panel_ManagerCardView, orderInfo.timeType);
            InUIManager.Instance.SwitchTab(Consts.F_UIPanel_ManagerCardView, 0);
        });
        //解锁
        unlockUI = uiTr.Find("UnLockUI");
        txtUnlockCost = unlockUI.Find("BgUnlock/TxtUnlockCost").GetComponent<Text>();
        imgLock = unlockUI.Find("BgUnlock/ImgClose").GetComponent<Image>();
        btnUnlock = unlockUI.Find("BgUnlock/BtnUnlock").GetComponent<Button>();
        btnUnlock.onClick.AddListener(OnUnlockClick);
        Transform smokeTr = transform.Find("PsSmoke");
        psSmoke = smokeTr.GetComponent<ParticleSystem>();
        psSmoke.Init();
        // The order is requested before RefreshUI, which does nothing while orderInfo is null.
        OrderData.Instance.CreateOneOrder(this);
        // Inactive areas are included; their hierarchy order decides which one CheckCurArea picks.
        areaList = new List<BuildingArea>(GetComponentsInChildren<BuildingArea>(true));
        CheckCurArea();
        // A view with no area building gets its own AreaBuilding on this transform, so
        // areaBuilding and modelViewer are set once Init ends.
        if (areaBuilding == null)
        {
            areaBuilding = new AreaBuilding { tr = transform };
            areaBuilding.Init();
        }
        RefreshUI();
    }
    
    /// <summary>
    /// Does nothing when the gasball limit check fails or there is no order; otherwise the camera
    /// follows the building and the area building handles the click.
    /// </summary>
    private void OnOrderClick()
    {
        if (!ViewModelData.Instance.CheckGasballLimit())
        {
            return;
        }

        if (orderInfo == null)
        {
            return;
        }

        ViewModelCameraCtrl.Instance.StartFollow(gameObject);
        areaBuilding.BtnClick();
    }

    private void OnUnlockClick()
    {
        if (!ViewModelData.Instance.CheckGasballLimit())
        {
            return;
        }
        
        // The area is unlocked and its price hidden first; for a kind-0 area the old order's kind
        // is recorded as unused before a new order is made.
        AreaManager.Instance.CheckUnlock(curArea);
        unlockUI.gameObject.SetActive(false);
        tag = Consts.TAG_BUILDING;
        if (curArea.kind == 0)
        {
            OrderData.Instance.RecordUnUsedIDList(orderInfo.kind);
            OrderData.Instance.CreateOneOrder(this);
        }

        // Area progression, nav mesh, order list and roads are refreshed after the order swap.
        AreaManager.Instance.SetNextArea();
        AreaManager.Instance.RefreshNavMesh();
        AreaManager.Instance.CheckCurOrderList(true);
        RoadManager.Instance.CheckRoadByArea(curArea.tr.parent);
        // Each child of the area's Effects node must carry a ParticleSystem; each one is
        // initialised and shown.
        Transform effectTr = curArea.tr.Find("Effects");
        int cnt = effectTr.childCount;
        for (int i = 0; i < cnt; i++)
        {
            ParticleSystem ps = effectTr.GetChild(i).GetComponent<ParticleSystem>();
            ps.Init();
            ps.Show();
        }
    }

    /// <summary>
    /// Picks the first locked area in hierarchy order. If none is locked and curArea is still null,
    /// the last area is used, so the list must not be empty; a curArea set earlier is kept in that
    /// case.
    /// </summary>
    private void CheckCurArea()
    {
        for (int i = 0; i < areaList.Count; i++)
        {
            if (areaList[i].isUnlock)
            {
                continue;
            }

            curArea = areaList[i];
            break;
        }

        if (curArea == null)
        {
            curArea = areaList[areaList.Count - 1];
        }

        RefreshUnlock();
    }

    /// <summary>
    /// Frees every stand and brick point so GetPoint and GetBrickPoint can hand them out again.
    /// </summary>
    public void Recycle()
    {
        for (int i = 0; i < pointList.Count; i++)
        {
            pointList[i].Reset();
        }

        for (int i = 0; i < offsetPointList.Count; i++)
        {
            offsetPointList[i].Reset();
        }
    }

    /// <summary>
    /// Returns a free stand point near forkliftPos and marks it used, or null when all are in use.
    /// </summary>
    public BuildingPoint GetPoint(Vector3 forkliftPos)
    {
        BuildingPoint result = null;
        BuildingPoint pointA = null;
        BuildingPoint pointB = null;
        // pointA keeps the nearest free point seen so far. A point that beats pointA replaces it
        // without moving the old pointA into pointB, so pointB is the nearest of the points that
        // did not beat pointA when visited.
        for (int i = 0; i < pointList.Count; i++)
        {
            if (pointList[i].inUse)
            {
                continue;
            }

            if (pointA == null || Vector3.Distance(forkliftPos, pointA.GetPos()) >
                Vector3.Distance(forkliftPos, pointList[i].GetPos()))
            {
                pointA = pointList[i];
                continue;
            }

            if (pointB == null || Vector3.Distance(forkliftPos, pointB.GetPos()) >
                Vector3.Distance(forkliftPos, pointList[i].GetPos()))
            {
                pointB = pointList[i];
            }
        }

        if (pointA == null)
        {
            return null;
        }

        // With one free point there is no choice to make.
        if (pointB == null)
        {
            return pointA;
        }

        // Only the sign of these values is used: a scale above -0.5 makes them positive and
        // selects the first test of each pair.
        double byPoseX = Convert.ToDouble(transform.localScale.x / 2 + 0.25);
        double byPoseZ = Convert.ToDouble(transform.localScale.z / 2 + 0.25);
        // Each branch matches forkliftPos exactly against a corner offset by 0.1 from points 0 to
        // 3 and, when pointA is the one point tied to that corner, returns pointB instead. For
        // example, with positive scale, x equal to point 0's x + 0.1 and z equal to point 1's z -
        // 0.1 land in this branch, and a nearest point of pointList[2] gives way to pointB. These
        // branches read pointList up to index 9.
        if (((byPoseX > 0 && pointList[0].tr.position.x + 0.1f == forkliftPos.x) ||
             (byPoseX < 0 && pointList[1].tr.position.x - 0.1f == forkliftPos.x)) &&
            ((byPoseZ > 0 && pointList[1].tr.position.z - 0.1f == forkliftPos.z) ||
             (byPoseZ < 0 && pointList[0].tr.position.z + 0.1f == forkliftPos.z)))
        {
            if (pointA == pointList[2])
            {
                result = pointB;
            }
            else
            {
                result = pointA;
            }
        }
        else if (((byPoseX > 0 && pointList[0].tr.position.x + 0.1f == forkliftPos.x) ||
                  (byPoseX < 0 && pointList[1].tr.position.x - 0.1f == forkliftPos.x)) &&
                 ((byPoseZ > 0 && pointList[0].tr.position.z + 0.1f == forkliftPos.z) ||
                  (byPoseZ < 0 && pointList[1].tr.position.z - 0.1f == forkliftPos.z)))
        {
            if (pointA == pointList[0])
            {
                result = pointB;
            }
            else
            {
                result = pointA;
            }
        }
        else if (((byPoseX > 0 && pointList[0].tr.position.x + 0.1f == forkliftPos.x) ||
                  (byPoseX < 0 && pointList[1].tr.position.x - 0.1f == forkliftPos.x)) &&
                 ((byPoseZ > 0 && pointList[2].tr.position.z + 0.1f == forkliftPos.z) ||
                  (byPoseZ < 0 && pointList[3].tr.position.z - 0.1f == forkliftPos.z)))
        {
            if (pointA == pointList[4])
            {
                result = pointB;
            }
            else
            {
                result = pointA;
            }
        }
        else if (((byPoseX > 0 && pointList[0].tr.position.x + 0.1f == forkliftPos.x) ||
                  (byPoseX < 0 && pointList[1].tr.position.x - 0.1f == forkliftPos.x)) &&
                 ((byPoseZ > 0 && pointList[3].tr.position.z - 0.1f == forkliftPos.z) ||
                  (byPoseZ < 0 && pointList[2].tr.position.z + 0.1f == forkliftPos.z)))
        {
            if (pointA == pointList[5])
            {
                result = pointB;
            }
            else
            {
                result = pointA;
            }
        }
        else if (((byPoseX > 0 && pointList[2].tr.position.x + 0.1f == forkliftPos.x) ||
                  (byPoseX < 0 && pointList[3].tr.position.x - 0.1f == forkliftPos.x)) &&
                 ((byPoseZ > 0 && pointList[1].tr.position.z - 0.1f == forkliftPos.z) ||
                  (byPoseZ < 0 && pointList[0].tr.position.z + 0.1f == forkliftPos.z)))
        {
            if (pointA == pointList[6])
            {
                result = pointB;
            }
            else
            {
                result = pointA;
            }
        }
        else if (((byPoseX > 0 && pointList[2].tr.position.x + 0.1f == forkliftPos.x) ||
                  (byPoseX < 0 && pointList[3].tr.position.x - 0.1f == forkliftPos.x)) &&
                 ((byPoseZ > 0 && pointList[0].tr.position.z + 0.1f == forkliftPos.z) ||
                  (byPoseZ < 0 && pointList[1].tr.position.z - 0.1f == forkliftPos.z)))
        {
            if (pointA == pointList[8])
            {
                result = pointB;
            }
            else
            {
                result = pointA;
            }
        }
        else if (((byPoseX > 0 && pointList[2].tr.position.x + 0.1f == forkliftPos.x) ||
                  (byPoseX < 0 && pointList[3].tr.position.x - 0.1f == forkliftPos.x)) &&
                 ((byPoseZ > 0 && pointList[2].tr.position.z + 0.1f == forkliftPos.z) ||
                  (byPoseZ < 0 && pointList[3].tr.position.z - 0.1f == forkliftPos.z)))
        {
            if (pointA == pointList[7])
            {
                result = pointB;
            }
            else
            {
                result = pointA;
            }
        }
        else if (((byPoseX > 0 && pointList[2].tr.position.x + 0.1f == forkliftPos.x) ||
                  (byPoseX < 0 && pointList[3].tr.position.x - 0.1f == forkliftPos.x)) &&
                 ((byPoseZ > 0 && pointList[3].tr.position.z - 0.1f == forkliftPos.z) ||
                  (byPoseZ < 0 && pointList[2].tr.position.z + 0.1f == forkliftPos.z)))
        {
            if (pointA == pointList[9])
            {
                result = pointB;
            }
            else
            {
                result = pointA;
            }
        }

        // When no branch matches, the nearest free point is used.
        if (result == null)
        {
            result = pointA;
        }

        result.Use();
        return result;
    }

    /// <summary>
    /// Hands out the first free brick point and marks it used; with all in use it returns
    /// Vector3.zero, which callers cannot tell apart from a point at the origin.
    /// </summary>
    public Vector3 GetBrickPoint()
    {
        for (int i = 0; i < offsetPointList.Count; i++)
        {
            if (offsetPointList[i].inUse)
            {
                continue;
            }

            offsetPointList[i].Use();
            return offsetPointList[i].GetPos();
        }

        return Vector3.zero;
    }

    /// <summary>
    /// Redraws by orderInfo.timeType in three bands: TIME_MAX or more is finished, above 0 is in
    /// progress, and 0 or less is reset. accept only changes the in-progress band.
    /// </summary>
    public void RefreshUI(bool accept = false)
    {
        if (orderInfo == null)
        {
            return;
        }
        
        // The area building gets the order's building ID before its own RefreshUI.
        areaBuilding.modelBuildingID = orderInfo.OrderBuildingID;
        areaBuilding.RefreshUI();
        RefreshProgress();
        // The flag compares timeType with the area kind and a "0" joined as text; for example,
        // kind 2 gives "20", so timeType 25 passes true and 20 passes false.
        modelViewer.UpdateModel(ComUtils.GetOrderProgress(orderInfo), orderInfo.timeType > int.Parse(curArea.kind + "0"));
        if (orderInfo.timeType >= Consts.TIME_MAX)
        {
            singleIndex = 0;
            workerIndex = 0;
            bldUI.gameObject.SetActive(true);
            unlockUI.gameObject.SetActive(false);
            psSmoke.transform.localScale = Vector3.one;
            psSmoke.Show();
            animBld.SetTrigger(1);
            // Stops any tween registered under this order's out-time id before scaling back to
            // full size.
            DOTween.Kill("BuildingOutTime" + orderInfo.index);
            transform.DOScale(Vector3.one, Consts.TIME_SCALE).SetEase(Ease.OutBack);
            SetMaxTime(0);
            SetWorkerTime(workerIndex);
            PlayUpgradeEffect();
            return;
        }

        if (orderInfo.timeType > 0)
        {
            tag = Consts.TAG_BUILDING;
            // Click here arms the 0.2-second window of Click instead of moving the camera, unless
            // canClick was already set.
            Click();
            // Smoke is full size from TIME_SMALL up and half size below it.
            psSmoke.transform.localScale = orderInfo.timeType >= Consts.TIME_SMALL
                ? Vector3.one
                : new Vector3(0.5f, 0.5f, 0.5f);
            psSmoke.Show();
            OutTimeBuilding();
            // A plain refresh plays the effect for TIME_SMALL and TIME_OUT; an accepted one calls
            // RefreshPiece instead.
            if (!accept)
            {
                if (orderInfo.timeType == Consts.TIME_SMALL || orderInfo.timeType == Consts.TIME_OUT)
                {
                    PlayUpgradeEffect();
                }
            }
            else
            {
                RefreshPiece();
            }

            return;
        }

        singleIndex = 0;
        workerIndex = 0;
        bldUI.gameObject.SetActive(false);
        psSmoke.Hide();
        // Only the first two brick points are freed here, as in Complete.
        offsetPointList[0].Reset();
        offsetPointList[1].Reset();
        SetMaxTime(0);
        SetWorkerTime(workerIndex);
        if (orderInfo.timeType == Consts.TIME_MAX)
        {
            PlayUpgradeEffect();
        }
        else
        {
            
            // Pulses to 1.1 over half of TIME_SCALE, then eases back to 1 over TIME_SCALE.
            transform.DOScale(Vector3.one * 1.1f, Consts.TIME_SCALE / 2).SetEase(Ease.OutBack).OnComplete(delegate
            {
                transform.DOScale(Vector3.one, Consts.TIME_SCALE).SetEase(Ease.OutBack);
            });
        }
    }
    
    public void RefreshUnlock()
    {
        // The unlock price shows only while isShow is false, cost is positive and the area is
        // still locked, and it hides the order UI.
        if (!isShow && curArea.cost > 0 && !curArea.isUnlock)
        {
            unlockUI.gameObject.SetActive(true);
            txtUnlockCost.text = curArea.cost + "";
            imgLock.gameObject.SetActive(false);
            bldUI.gameObject.SetActive(false);
            return;
        }
        
        unlockUI.gameObject.SetActive(false);
        if (orderInfo == null)
        {
            return;
        }
        
        // Outside the unlock state, the order bar shows for a finished order or any time type
        // above 0.
        if (orderInfo.timeType >= Consts.TIME_MAX)
        {
            bldUI.gameObject.SetActive(true);
            return;
        }

        bldUI.gameObject.SetActive(orderInfo.timeType > 0);
    }

    /// <summary>
    /// Ends the current order: hides the bar, frees the first two brick points and stand point 1,
    /// plays the completion animation, reports completion with the reward, then requests the next
    /// order, passing false.
    /// </summary>
    public void Complete(int reward)
    {
        singleIndex = 0;
        bldUI.gameObject.SetActive(false);
        psSmoke.Hide();
        PlayUpgradeEffect();
        offsetPointList[0].Reset();
        offsetPointList[1].Reset();
        pointList[1].Reset();
        modelViewer.BuildingCompleteAnim();
        OrderData.Instance.CompleteOneOrder(this, false, reward);
        OrderData.Instance.CreateOneOrder(this, false);
        AudioManager.Instance.PlaySound(45, 1f, this);
        // workerIndex is whatever RefreshProgress last read from the camera.
        SetWorkerTime(workerIndex);

        // Road orders are handled only for kinds above 0 and below Master.shelfMonsterId.
        if (curArea.kind > 0 && curArea.kind < Master.shelfMonsterId)
        {
            ViewModelData.Instance.DealRoadOrder(curArea.kind);
        }
    }

    public void OutTimeBuilding()
    {
        // The empty-LED flag is set before InitBatteryLedShow reads this view.
        orderInfo.fillEmptyLed = true;
        areaBuilding.OutTimeBuilding();
        // 超时建筑后，出现空灯
        ViewModelData.Instance.InitBatteryLedShow(this);
        AudioManager.Instance.PlaySound(37, 1f, this);
        AreaManager.Instance.RefreshProgress();
        // A finished order stops after the shared refreshes, so its time type is not advanced.
        if (orderInfo.timeType == Consts.TIME_MAX)
        {
            return;
        }

        // The old time type is kept so Click and the smoke run only when the order leaves 0; the
        // smoke size then uses the updated type.
        int curTimeType = orderInfo.timeType;
        ComUtils.UpdateOrderTimeType(orderInfo, false);
        if (curTimeType == 0)
        {
            Click();
            psSmoke.transform.localScale = orderInfo.timeType >= Consts.TIME_SMALL
                ? Vector3.one
                : new Vector3(0.5f, 0.5f, 0.5f);
            psSmoke.Show();
        }
    }

    /// <summary>
    /// Moves lastProgress toward curProgress at 0.5 per second, so closing a gap of 0.5 takes one
    /// second. It stops once finished or caught up, and while there is no order.
    /// </summary>
    private void Update()
    {
        // Also waits until Launch has finished its init.
        if (!Launch.Instance.init || orderInfo == null || orderInfo.timeType >= Consts.TIME_MAX ||
            lastProgress >= curProgress)
        {
            return;
        }

        lastProgress = Mathf.Clamp(lastProgress + Time.deltaTime / 2f, 0f, curProgress);
        RefreshProgress();
        // The third argument is true on this animated path; RefreshUI calls UpdateModel without
        // it.
        modelViewer.UpdateModel(lastProgress, orderInfo.timeType > 10, true);
    }

    private void RefreshProgress()
    {
        if (orderInfo == null || orderInfo.timeType >= Consts.TIME_MAX)
        {
            return;
        }

        float temp;
        // An order whose timeSet equals TIME_MAX shows the animated lastProgress; any other reads
        // progress from ComUtils with the arguments false and 6.
        if (orderInfo.timeSet == Consts.TIME_MAX)
        {
            temp = lastProgress;
        }
        else
        {
            temp = ComUtils.GetOrderProgress(orderInfo, false, 6);
        }

        // The bar fills only its first half. For example, a progress of 0.2 gives a bar value of
        // 0.4, and the text shows floor(0.2*100) = 20%.
        sliderProgress.value = (1 - temp) * 0.5f;
        txtProgress.text = Mathf.Floor(temp * 100f) + "%";
        // workerIndex is refreshed from the camera on every progress redraw, with inView passed
        // through.
        workerIndex = ViewModelCameraCtrl.Instance.GetCurTimeIndex(inView);
        // The time bar shows (max - workerTime) / max, and that fraction is then stored back in
        // workerTime. For example, with a max of 10 and workerTime 0 the bar reads 100% and
        // workerTime becomes 1, so the next redraw shows 90%.
        sliderTimeProgress.value = (ComUtils.GetOrderMaxTime() - workerTime) / ComUtils.GetOrderMaxTime();
        txtTimeProgress.text = Mathf.Floor(sliderTimeProgress.value * 100f) + "%";
        // The time bar is shown only while workers are available for this time type.
        sliderTimeProgress.gameObject.SetActive(ViewModelData.Instance.CheckWorkerAvailable(orderInfo.timeType));
        SetWorkerTime((ComUtils.GetOrderMaxTime() - workerTime) / ComUtils.GetOrderMaxTime());
    }

    public void RefreshBuildingModel(bool init = false)
    {
        // The model is coloured by the order kind, or white without an order.
        Color baseColor = Color.white;
        if (orderInfo != null)
        {
            baseColor = Consts.GetColor(orderInfo.kind);
        }

        // On init or once caught up, lastProgress restarts at 0.5, so Update animates from there
        // toward curProgress.
        if (init || lastProgress == curProgress)
        {
            lastProgress = 0.5f;
        }

        RefreshProgress();
        modelViewer.RefreshModelView(baseColor,
            ComUtils.GetOrderProgress(orderInfo), Color.white);
    }

    public void RecycleBuildingModel()
    {
        modelViewer.ShowOrHideModel(true);
    }

    /// <summary>
    /// The limit of 3 is checked at call time, but curBrickCount is read and raised only when the
    /// inner call fires, delayTime + 0.5 seconds later; the brick gets curBrickCount × 20, e.g. 20
    /// for the second brick.
    /// </summary>
    public void AddBrick(float delayTime)
    {
        if (curBrickCount >= 3)
        {
            modelViewer.BuildingUpAnim();
            RefreshBuildingModel();
            PlayUpgradeEffect();
            return;
        }

        DOVirtual.DelayedCall(delayTime, delegate
        {
            DOVirtual.DelayedCall(0.5f, delegate
            {
                modelViewer.AddBrick(delayTime, curBrickCount * 20f);
                AudioManager.Instance.PlaySound(42, 0.5f, this);
                DOVirtual.DelayedCall(0.1f, delegate
                {
                    // The model refresh and effect follow the brick by 0.1 seconds.
                    RefreshBuildingModel();
                    PlayUpgradeEffect();
                });
                curBrickCount++;
            });
        });
    }

    /// <summary>
    /// Clicks on the collider are ignored while a guide is showing.
    /// </summary>
    private void OnMouseUpAsButton()
    {
        if (FirstPanel.Guide.GuideUtil.IsGuideShowing())
        {
            return;
        }

        Click();
    }
    
    /// <summary>
    /// The upgrade effect returns to its saved local position, and its Effect_1 children show only
    /// when the order's kind equals its reward.
    /// </summary>
    public void PlayUpgradeEffect()
    {
        psUpgrade.Show();
        psUpgrade.transform.localPosition = psUpgradePos;
        Transform childTr = psUpgrade.transform.Find("Effect_1");
        int cnt = childTr.childCount;
        for (int i = 0; i < cnt; i++)
        {
            childTr.GetChild(i).gameObject.SetActive(orderInfo != null && orderInfo.kind == orderInfo.reward);
        }
    }

    /// <summary>
    /// Only logs for TIME_SMALL and TIME_OUT; other types and a missing order do nothing.
    /// </summary>
    public void RefreshPiece()
    {
        if (orderInfo == null)
        {
            return;
        }

        if (orderInfo.timeType == Consts.TIME_SMALL)
        {
            Debug.LogError("RefreshPiece 小车处理");
        }
        else if (orderInfo.timeType == Consts.TIME_OUT)
        {
            Debug.LogError("RefreshPiece 大车处理");
        }
    }

    /// <summary>
    /// Needs two clicks within 0.2 seconds: the first sets canClick and a delayed call clears it
    /// again, and the second, finding it set, clears it and asks the camera to handle this object.
    /// </summary>
    public void Click()
    {
        if (!canClick)
        {
            canClick = true;
            DOVirtual.DelayedCall(0.2f, delegate { canClick = false; });
            return;
        }

        canClick = false;
        ViewModelCameraCtrl.Instance.ClickObj(gameObject);
    }
}
