using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Main in-game screen. Child panels are attached with AddComponent in InitCtrl, so the prefab must
/// have every named child, or Find returns null and setup throws.
/// </summary>
public class BattleWindow : BaseWindowWrapper<BattleWindow> {
    private TopPanel topPanel;
    private Image imgMissionTip;
    private ADUpPanel adUpPanel;
    private Button btnWorld;
    private Button btnSetting;
    private Button btnDoubleRV;
    private Button btnMission;
    private Transform missionGuideTr;
    private Transform missionProgressTr;
    private Slider sliderMission;
    private Text txtMissionDesc;
    private Text txtMissionProgress;
    private Button btnShop;
    private Button btnNoAd;
    private Transform marketingExpertTr;
    private OrderPanel orderPanel;
    private Vector3 orderDefaultPos;
    private Button btnResearch;
    private Image imgResearchTip;
    private Transform researchTimeTr;
    private Text txtResearchTime;
    private Animator animResearch;

    private TopMissionPanel topMissionPanel;
    private FlyRewardProxy FlyRewardProxy;
    private Transform progressTr;
    private Image imgProgress;
    private List<Transform> starList;
    private EasyUpgradePanel EasyUpgrade;
    private Button btnMgr;
    private Vector3 mgrDefaultPos;

    private MissionInfo curMissionInfo;
    private ResearchInfo curResearch;
    private float curCheckTime = 0;
    private float maxCheckTime = 60;
    private TimeSpan ts;

    private Vector2 firstInput;
    private Vector2 inputPos;
    private List<BaseAreaInfo> infoList = new List<BaseAreaInfo>();

    protected override void InitCtrl() {
        topPanel = transform.Find("TopPanel").gameObject.AddComponent<TopPanel>();
        topPanel.Init();

        imgMissionTip = transform.Find("MissionGuideTip").GetComponent<Image>();
        // A looping yoyo fade with no end. The tween keeps running for as long as the image
        // exists.
        imgMissionTip.DOFade(0, 1).SetLoops(-1, LoopType.Yoyo);

        adUpPanel = transform.Find("ADUpPanel").gameObject.AddComponent<ADUpPanel>();
        adUpPanel.Init();
        // ADUpPanel calls DataUpgrade back with the ad type as objs[0] once a reward ad has been
        // watched.
        adUpPanel.dataAction = DataUpgrade;

        btnWorld = transform.Find("BtnWorld").GetComponent<Button>();
        btnSetting = transform.Find("BtnSetting").GetComponent<Button>();
        btnWorld.OnClickAddListener(OnWorldClick);
        btnSetting.OnClickAddListener(OnSettingClick);

        btnDoubleRV = transform.Find("BtnDouble").GetComponent<Button>();
        btnDoubleRV.OnClickAddListener(OnDoubleRVClick);

        btnMission = transform.Find("BtnMission").GetComponent<Button>();
        btnMission.OnClickAddListener(OnMissionClick);
        sliderMission = btnMission.transform.Find("Slider").GetComponent<Slider>();
        txtMissionDesc = btnMission.transform.Find("Text").GetComponent<Text>();
        txtMissionProgress = btnMission.transform.Find("TxtPercent").GetComponent<Text>();
        missionGuideTr = btnMission.transform.Find("MissionGuide");
        missionProgressTr = btnMission.transform.Find("ProcessBar");

        btnShop = transform.Find("BtnShop").GetComponent<Button>();
        btnShop.OnClickAddListener(OnShopClick);

        btnNoAd = transform.Find("BtnNoAd").GetComponent<Button>();
        btnNoAd.OnClickAddListener(OnNoAdClick);

        marketingExpertTr = transform.Find("MarketingExpert");

        btnResearch = transform.Find("BtnResearch").GetComponent<Button>();
        btnResearch.OnClickAddListener(OnResearchClick);
        imgResearchTip = btnResearch.transform.Find("Image").GetComponent<Image>();
        researchTimeTr = btnResearch.transform.Find("TimeBg");
        txtResearchTime = researchTimeTr.Find("Text").GetComponent<Text>();
        animResearch = btnResearch.transform.Find("Anim").GetComponent<Animator>();

        orderPanel = transform.Find("OrderPanel").gameObject.AddComponent<OrderPanel>();
        orderPanel.Init(gameObject);
        // Stored so the order panel's position can be put back after it is moved.
        orderDefaultPos = orderPanel.transform.localPosition;

        topMissionPanel = transform.Find("TopMissionPanel").gameObject.AddComponent<TopMissionPanel>();
        topMissionPanel.Init();

        FlyRewardProxy = new GameObject("FlyRewardProxy").AddComponent<FlyRewardProxy>();
        FlyRewardProxy.transform.SetParent(transform);
        FlyRewardProxy.transform.localPosition = Vector3.zero;
        FlyRewardProxy.transform.localScale = Vector3.one;

        progressTr = transform.Find("ProgressBar");
        imgProgress = progressTr.Find("Content/Fill/Image").GetComponent<Image>();
        starList = new List<Transform>();
        starList.Add(progressTr.Find("Content/Star1"));
        starList.Add(progressTr.Find("Content/Star2"));
        starList.Add(progressTr.Find("Content/Star3"));

        EasyUpgrade = transform.Find("EasyUpgradePanel").gameObject.AddComponent<EasyUpgradePanel>();
        EasyUpgrade.Init(gameObject);

        btnMgr = transform.Find("BtnMgr").GetComponent<Button>();
        btnMgr.OnClickAddListener(OnMgrClick);
        // The manager button follows the finger while an order is dragged. OnPointUp puts it back
        // at this position.
        mgrDefaultPos = btnMgr.transform.localPosition;
        // Only the first order item takes drag input, so orderItems must hold at least one entry
        // by this point.
        EventTriggerListener.Get(orderPanel.orderItems[0].gameObject).onDown = OnPointDown;
        EventTriggerListener.Get(orderPanel.orderItems[0].gameObject).onUp = OnPointUp;
        EventTriggerListener.Get(orderPanel.orderItems[0].gameObject).onDrag = OnDrag;
    }

    protected override void OnPreOpen() {
        // The mission text is refreshed half a second after opening, not right away, which leaves
        // time for the mission data to settle.
        Invoke("RefreshMission", 0.5f);
    }

    protected override void OnOpen() {
        InitMsg();
        RefreshInfoList();

        // Research 1111 acts as a gate. While its lock condition is not met, a title message and a
        // top tip are shown, with "#" in the tip replaced by the lock value.
        ResearchInfo ri = ResearchInfo.GetData(1111);
        if (GameDataMgr.Instance.CheckLockCondition(ri.Lock) == false) {
            MessageMgr.Instance.Send(MessageDef.TitleInfo + 1111, "Title");
            ALEventMgr.Instance.Trigger(ALEventDef.TopMsg, ri.TipText.ToLocalization().Replace("#", ri.Lock.ToString()));
        }
    }

    protected override void OnPreClose() {
        // The area sub-windows are closed before this window closes.
        transform.Find("AreaName").GetComponent<AreaWindow>().OnClose();
        transform.Find("AreaTop").GetComponent<AreaWindow>().OnClose();
        transform.Find("AreaBottom").GetComponent<AreaWindow>().OnClose();
    }

    protected override void OnClose() {
        ClearMsg();
    }

    protected override void InitMsg() {
        MessageMgr.Instance.AddMessageListener(MessageDef.Mission, MissionTip);
        MessageMgr.Instance.AddMessageListener(MessageDef.NoADUpdate, MissionValueChange);
        MessageMgr.Instance.AddMessageListener(MessageDef.UnlockMarketingExpert, UnlockMarketingExpert);
        MessageMgr.Instance.AddMessageListener(MessageDef.ResearchRefresh, ResearchRefreshMsg);
        // Two handlers listen to MessageDef.Mission. ClearMsg must remove both, or a reopened
        // window would get duplicate callbacks.
        MessageMgr.Instance.AddMessageListener(MessageDef.Mission, HideMissionGuide);
        MessageMgr.Instance.AddMessageListener(MessageDef.MapChange, WorldChange);
        MessageMgr.Instance.AddMessageListener(MessageDef.FlyReward, ShowFlyReward);
    }

    protected override void ClearMsg() {
        MessageMgr.Instance.RemoveMessageListener(MessageDef.Mission, MissionTip);
        MessageMgr.Instance.RemoveMessageListener(MessageDef.NoADUpdate, MissionValueChange);
        MessageMgr.Instance.RemoveMessageListener(MessageDef.UnlockMarketingExpert, UnlockMarketingExpert);
        MessageMgr.Instance.RemoveMessageListener(MessageDef.ResearchRefresh, ResearchRefreshMsg);
        MessageMgr.Instance.RemoveMessageListener(MessageDef.Mission, HideMissionGuide);
        MessageMgr.Instance.RemoveMessageListener(MessageDef.MapChange, WorldChange);
        MessageMgr.Instance.RemoveMessageListener(MessageDef.FlyReward, ShowFlyReward);
    }

    private void MissionTip(object[] objs) {
        RefreshMission();
        RefreshResearch();
    }

    private void MissionValueChange(object[] objs) {
        RefreshMission();
    }

    private void UnlockMarketingExpert(object[] objs) {
        RefreshMarketingExpert();
    }

    private void ResearchRefreshMsg(object[] objs) {
        RefreshResearch();
    }

    private void WorldChange(object[] objs) {
    }

    private void HideMissionGuide(object[] objs) {
        missionProgressTr.gameObject.SetActive(true);
        missionGuideTr.gameObject.SetActive(false);
    }

    private void ShowFlyReward(object[] objs) {
        // objs[0] must be a Vector3 start position and objs[1] a boxed int amount. Any other types
        // throw InvalidCastException. The reward flies toward the manager button.
        FlyRewardProxy.PlayFlyReward((Vector3)objs[0], (int)objs[1], Vector3.zero, null, btnMgr.transform);
    }

    /// <summary>
    /// Applies a reward-ad boost by type. Every branch ends with UpdateManager being
    /// re-initialised.
    /// </summary>
    private void DataUpgrade(object[] objs) {
        if ((int)objs[0] == (int)AdEnum.tapup) {
            List<Transform> mlist = transform.Find("AreaBottom").GetComponent<AreaWindow>().GetManegerMaskList();
            foreach (Transform item in mlist) {
                if (item.GetChild(0).name.Contains("WorkerMask") == true) {
                    WorkerMask tm = item.GetChild(0).GetComponent<WorkerMask>();
                    tm.EleAD();
                    // The tap-up boost goes to the first worker mask found and no other.
                    return;
                }
            }
        }
        else if ((int)objs[0] == (int)AdEnum.info) {
            string path = "UI/FixedWindow/FixedNoticeWindow";
            UIManager.Instance.Open(path);
        }
        else if ((int)objs[0] == (int)AdEnum.data) {
            Vector3 pos = orderPanel.GetBestOrder();
            // The data boost flies the map's ad product from the best order's position. It then
            // speeds up every worker mask and order mask in the current world.
            FlyRewardProxy.PlayFlyReward(pos, EquationMgr.Instance.GetMapADProduct(GameDataMgr.Instance.Cur.curWorldIdx), Vector3.zero, null, btnMgr.transform);
            ALEventMgr.Instance.Trigger(ALEventDef.TopMsg, "Decrease the waiting time of staff and customers".ToLocalization());
            List<Transform> mlist = transform.Find("AreaBottom").GetComponent<AreaWindow>().GetWorldMaskList(GameDataMgr.Instance.Cur.curWorldIdx);
            foreach (Transform item in mlist) {
                if (item.GetChild(0).name.Contains("WorkerMask") == true) {
                    WorkerMask tm = item.GetChild(0).GetComponent<WorkerMask>();
                    tm.EleAD();
                }
                if (item.GetChild(0).name.Contains("OrderMask") == true) {
                    OrderMask tm = item.GetChild(0).GetComponent<OrderMask>();
                    tm.EleAD();
                }
            }
            orderPanel.AdEle();
        }
        else if ((int)objs[0] == (int)AdEnum.store) {
            List<Transform> mlist = transform.Find("AreaBottom").GetComponent<AreaWindow>().GetManegerMaskList();
            foreach (Transform item in mlist) {
                // Every entry in the manager mask list must carry a ManegerMask, or mm is null and
                // EleAD throws.
                ManegerMask mm = item.GetComponent<ManegerMask>();
                mm.EleAD();
            }
        }

        UpdateManager.GetInstance().OnInit(); ;
    }

    #region 控件事件
    private void OnWorldClick() {
        // Section and record data are saved before the reload only when sectionServerID is greater
        // than 1.
        if (GameDataMgr.Instance.recordData.sectionServerID > 1) {
            StoralDataMgr.Instance.SaveSectionData();
            StoralDataMgr.Instance.SaveRecord();
        }

        UI_LoadCircle.Instance.BeginLoadingAnim();
        UIManager.Instance.AddMask(LayerEnum.UILayer);
        // The world button reopens this same window and sends InitGame, which rebuilds the game
        // for the selected world.
        UIManager.Instance.Open(Path.BattleWindow, LayerEnum.WindowLayer, Vector3.zero, true);
        MessageMgr.Instance.Send(MessageDef.InitGame);
    }

    private void OnSettingClick() {
        UIManager.Instance.Open(Path.SettingWindow, LayerEnum.WindowLayer);
    }

    private void OnDoubleRVClick() {
        ADConst.ShowRewardBasedVideoAd(
            (isSuccess) => {
                if (isSuccess) {
                    ALEventMgr.Instance.Trigger(ALEventDef.TopMsg, "Next purchase of store goods will generate double money".ToLocalization());
                    GameDataMgr.Instance.recordData.isLimitedTimeDoubleReward = true;
                    // DateTime ticks are 100 ns, so 10,000,000 ticks make 1 second. 2 * 60 * 60 *
                    // 10,000,000 = 72,000,000,000 ticks, which is two hours. The L suffix keeps
                    // the sum in long and stops it overflowing int.
                    GameDataMgr.Instance.recordData.targetTime = DateTime.UtcNow.Ticks + 2 * 60 * 60 * 10000000L;
                    StoralDataMgr.Instance.SaveRecord();
                }
            },
            "Success_10"
        );
    }

    private void OnMissionClick() {
        // Loads the next mission lazily. When no mission is left, the click does nothing.
        if (curMissionInfo == null) {
            curMissionInfo = MissionInfo.GetNextMission(MissionMgr.Instance.GetMissionID());
            if (curMissionInfo == null) {
                return;
            }
        }
        missionGuideTr.gameObject.SetActive(false);
        UIManager.Instance.Open(Path.MissionWindow, LayerEnum.WindowLayer, Vector3.zero, true);
    }

    private void OnShopClick() {
        UIManager.Instance.Open(Path.ShopWindow, LayerEnum.WindowLayer);
    }

    private void OnNoAdClick() {
        // With ads at zero or below, the flag is set to -1 and saved, and listeners get
        // NoADUpdate. With ads above zero, the first shop item's purchase starts instead.
        if (GameDataMgr.Instance.recordData.ads <= 0) {
            GameDataMgr.Instance.recordData.ads = -1;
            StoralDataMgr.Instance.SaveRecord();
            MessageMgr.Instance.Send(MessageDef.NoADUpdate);
        }
        else {
            UIShopBuy.items[0].Clicked();
        }
    }

    private void OnResearchClick() {
        NotificationManager.Instance.CancelNotification(
            (int)NotificationType.ResearchReward,
            NotificationType.ResearchReward.ToString(),
            "Notification:Research Tip1".ToLocalization()
        );

        // IDs divisible by 99 lead to the next research. It is offered only if it exists and its
        // lock is met.
        if (curResearch.ID % 99 == 0) {
            ResearchInfo nextResearch = ResearchInfo.GetNextResearch(curResearch.ID);
            if (nextResearch == null || GameDataMgr.Instance.CheckLockCondition(nextResearch.Lock) == false) {
                ALEventMgr.Instance.Trigger(ALEventDef.TopMsg, "no new Research!");
                return;
            }
        }

        UI_LoadCircle.Instance.BeginLoadingAnim();
        UIManager.Instance.AddMask(LayerEnum.UILayer);
        // The research window opens 0.5 s after the loading animation and input mask start.
        EventMgr.Instance.DelayRunning(0.5f, () => {
            UIManager.Instance.Open(Path.ResearchWindow, LayerEnum.WindowLayer, Vector3.zero, true);
        });
    }
    private void OnMgrClick() {
        UIManager.Instance.Open(Path.EasyUpgradeWindow, LayerEnum.WindowLayer);
    }
    private void OnPointDown(BaseEventData arg0) {
        EasyUpgrade.Hide();
        firstInput = Input.mousePosition;
    }
    private void OnPointUp(BaseEventData arg0) {
        btnMgr.transform.localPosition = mgrDefaultPos;
        orderPanel.EndDrag();
    }
    private void OnDrag(BaseEventData arg0) {
        // The drag counts only after the pointer has moved more than 133 px from the press point,
        // and only on frames where the position has changed. This keeps small taps from being read
        // as drags.
        if (Vector2.Distance(Input.mousePosition, firstInput) > 133f && inputPos != (Vector2)Input.mousePosition) {
            btnMgr.transform.position = Input.mousePosition;
            inputPos = Input.mousePosition;
            PointerEventData ped = arg0 as PointerEventData;
            orderPanel.DragItem(ped);
        }
    }

    #endregion

    private void RefreshMission() {
        if (curMissionInfo == null) {
            curMissionInfo = MissionInfo.GetNextMission(MissionMgr.Instance.GetMissionID());
            if (curMissionInfo == null) {
                missionProgressTr.gameObject.SetActive(false);
                missionGuideTr.gameObject.SetActive(false);
                return;
            }
        }

        // NoADHour missions leave the progress bar as it is, so they return early.
        if (curMissionInfo.Type == (int)EMissionType.NoADHour) {
            FMLog.Error("no ad time value change");
            return;
        }

        missionProgressTr.gameObject.SetActive(true);
        sliderMission.maxValue = curMissionInfo.NeedGameData;
        FMLog.Info("mission index " + MissionMgr.Instance.currentMissionIndex);
        topPanel.TryGAUid(GameDataMgr.Instance.a_UID + "_Mission_" + MissionMgr.Instance.currentMissionIndex);
        // The refresh runs again after 0.5 s and checks for null a second time, because
        // curMissionInfo may have changed while waiting.
        EventMgr.Instance.DelayCalling(this, null, 0.5f, () => {
            if (curMissionInfo == null) {
                missionProgressTr.gameObject.SetActive(false);
                missionGuideTr.gameObject.SetActive(false);
                return;
            }
            sliderMission.maxValue = curMissionInfo.NeedGameData;
            MissionMgr.Instance.UpdateMissionValue();
            RefreshMissionProgress();
            RefreshInfoList();
        });
    }

    private void RefreshMissionProgress() {
        // The missionDic key is the mission type. It must be present, or the lookup throws
        // KeyNotFoundException.
        float value = GameDataMgr.Instance.Cur.missionDic[curMissionInfo.Type];
        sliderMission.value = value;
        txtMissionDesc.text = curMissionInfo.Desc.ToLocalization().Replace("#", value.ToString());
        // With value 30 and NeedGameData 120, percent is 25. The cast truncates, and a
        // NeedGameData of zero gives a float infinity or NaN, not an exception.
        int percent = (int)(value * 100 / curMissionInfo.NeedGameData);
        txtMissionProgress.text = percent + "%";

        // Once the goal is met, the progress bar is swapped for the claim guide.
        bool canMissionGuide = value >= curMissionInfo.NeedGameData;
        missionGuideTr.gameObject.SetActive(canMissionGuide);
        missionProgressTr.gameObject.SetActive(!canMissionGuide);
    }

    private void RefreshResearch() {
        animResearch.SetBool("isAnim", false);
        animResearch.enabled = false;
        if (curResearch == null) {
            curResearch = ResearchInfo.GetData(1101);
        }
        else {
            // After the research whose ID is divisible by 99 and does not end in 1 is started,
            // which means it is in researchDic, the panel moves on to the next research. Otherwise
            // curResearch is reloaded by its own ID.
            if ((curResearch.ID % 99 == 0 && curResearch.ID % 100 != 1) &&
                GameDataMgr.Instance.researchDic.ContainsKey(curResearch.ID)) {
                curResearch = ResearchInfo.GetNextResearch(curResearch.ID);
            }
            else {
                curResearch = ResearchInfo.GetData(curResearch.ID);
            }
        }

        if (curResearch == null) {
            btnResearch.gameObject.SetActive(false);
            return;
        }

        if (GameDataMgr.Instance.CheckLockCondition(curResearch.Lock)) {
            // Any earlier countdown is stopped before a new one might start, so only one
            // InvokeRepeating timer ever runs.
            CancelInvoke("RefreshResearchTime");
            if (GameDataMgr.Instance.researchDic.ContainsKey(curResearch.ID)) {
                long targetTime = GameDataMgr.Instance.researchDic[curResearch.ID];
                long now = Helper.TimeNow();
                // researchDic holds the finish time in ticks. A time at or before now means the
                // reward is ready, so the tip and animation are shown.
                if (now >= targetTime) {
                    researchTimeTr.gameObject.SetActive(false);
                    imgResearchTip.gameObject.SetActive(true);
                    animResearch.enabled = true;
                    animResearch.SetBool("isAnim", true);

                    ts = TimeSpan.FromSeconds(curResearch.StudyTime);
                    txtResearchTime.text = ts.ToShortFormString();
                }
                else {
                    researchTimeTr.gameObject.SetActive(true);
                    imgResearchTip.gameObject.SetActive(false);

                    // Ticks are divided by 10,000,000 to get seconds. For example, 600,000,000
                    // ticks show as 60 s.
                    ts = TimeSpan.FromSeconds((targetTime - now) / 10000000f);
                    txtResearchTime.text = ts.ToShortFormString();
                    InvokeRepeating("RefreshResearchTime", 1, 1);
                }
            }
            else {
                // With no entry in researchDic the research has not started, so the button asks
                // the player to start it and shows its full study time.
                researchTimeTr.gameObject.SetActive(false);
                imgResearchTip.gameObject.SetActive(true);
                animResearch.enabled = true;
                animResearch.SetBool("isAnim", true);

                ts = TimeSpan.FromSeconds(curResearch.StudyTime);
                txtResearchTime.text = ts.ToShortFormString();
            }
            btnResearch.gameObject.SetActive(true);
        }
        else {
            btnResearch.gameObject.SetActive(false);
        }
    }

    private void RefreshResearchTime() {
        // When the entry is removed, for example because the reward was claimed, the countdown
        // stops itself.
        if (GameDataMgr.Instance.researchDic.ContainsKey(curResearch.ID) == false) {
            CancelInvoke("RefreshResearchTime");
            return;
        }
        long targetTime = GameDataMgr.Instance.researchDic[curResearch.ID];
        long now = Helper.TimeNow();
        if (now >= targetTime) {
            researchTimeTr.gameObject.SetActive(false);
            imgResearchTip.gameObject.SetActive(true);
            animResearch.enabled = true;
            animResearch.SetBool("isAnim", true);
        }
        else {
            ts = TimeSpan.FromSeconds((targetTime - now) / 10000000f);
            txtResearchTime.text = ts.ToShortFormString();
        }
    }

    private void Update() {
        if (curMissionInfo != null && curMissionInfo.Type == (int)EMissionType.PlayTime) {
            curCheckTime += Time.deltaTime;
            // Subtracting maxCheckTime rather than resetting to zero keeps leftover time. Every 60
            // s of play adds 1 to PlayTime progress.
            if (curCheckTime >= maxCheckTime) {
                curCheckTime -= maxCheckTime;
                MissionMgr.Instance.MissionValueChange(EMissionType.PlayTime, 1);
                MissionValueChange(null);
            }
        }
    }

    private void RefreshLvProgress() {
        MapInfo map = EquationMgr.Instance.GetMap();
        double progressValue = EquationMgr.Instance.GetLvValue(GameDataMgr.Instance.recordData.lvInfo.LvName);
        // starPre is the number of whole star-count steps reached. The fill shows the remainder.
        // With progress 23 and StarCount 10, starPre is 2 and fill is 0.3.
        int starPre = Mathf.FloorToInt((float)(progressValue / map.StarCount));
        imgProgress.fillAmount = (float)((double)(progressValue - (starPre * map.StarCount)) / map.StarCount);
        starList[2].Find("Image1").GetComponent<Image>().SetImage(GameDataMgr.Instance.recordData.lvInfo.Icon);
        for (int i = 0; i < starList.Count; i++) {
            // Star i is hidden while (starPre + 1) * 5 is still below its threshold in stars[i].
            // starList has 3 entries, so stars needs at least 3.
            if ((starPre + 1) * 5 < EquationMgr.Instance.stars[i]) {
                starList[i].gameObject.SetActive(false);
            }
            else {
                starList[i].gameObject.SetActive(true);
            }
        }
    }

    private void RefreshInfoList() {
        infoList.Clear();
        infoList.AddRange(AreaInfo.GetDictionary().Values);
        infoList.AddRange(ManagerInfo.GetDictionary().Values);
        infoList.AddRange(StoreInfo.GetDictionary().Values);
        infoList.AddRange(OrderInfo.GetDictionary().Values);
        // Keeps only the area, manager, store and order entries that belong to the current world.
        infoList.RemoveAll(info => info.World != GameDataMgr.Instance.Cur.curWorldIdx);
    }
    public void RefreshTopLayout() {
        RefreshMarketingExpert();
        topPanel.Init();
    }

    private void RefreshMarketingExpert() {
        // The marketing expert shows only when it is unlocked and the current world index is 2.
        marketingExpertTr.gameObject.SetActive(GameDataMgr.Instance.isUnlockMarketingExpert && GameDataMgr.Instance.Cur.curWorldIdx == 2);
    }
}
