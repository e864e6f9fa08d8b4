/*
 * Runs the main in-game HUD window: it wires the buttons, panels and a drag gesture once in
 * InitCtrl, then keeps the mission, research and area views in step with game state. OnPreOpen,
 * OnOpen and the message handlers registered in InitMsg all call Refresh methods that read the
 * mission, research and area managers for the current world. Mission progress is filled after two
 * half-second delays, an Invoke and then a coroutine, so it shows the managers' state about a
 * second after opening. The research button keeps a once-per-second countdown through
 * InvokeRepeating, which stops itself and picks a research again when the state changes.
 */
using DG.Tweening;
using Dill.PlayingUI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Most fields hold references found once in InitCtrl. The rest is live state: the current mission
/// and research, the countdown span, the drag start and last pointer positions, and the current
/// world's area entries.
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
        // Panels are attached with AddComponent at runtime, so each named child must exist under
        // the window; a missing name makes Find return null and the chained call throws.
        topPanel = transform.Find("TopPanel").gameObject.AddComponent<TopPanel>();
        topPanel.InitCtrl();

        imgMissionTip = transform.Find("MissionGuideTip").GetComponent<Image>();
        // Fades the tip's alpha to 0 over one second and back again, with -1 loops making the yoyo
        // run forever.
        imgMissionTip.DOFade(0, 1).SetLoops(-1, LoopType.Yoyo);

        adUpPanel = transform.Find("ADUpPanel").gameObject.AddComponent<ADUpPanel>();
        // The panel's boosts run through their own ad window (ADUpWindow).
        adUpPanel.InitCtrl();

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
        orderDefaultPos = orderPanel.transform.localPosition;

        topMissionPanel = transform.Find("TopMissionPanel").gameObject.AddComponent<TopMissionPanel>();
        topMissionPanel.Init();

        // The proxy is created as a child with zero position and unit scale, so its local space
        // lines up with the window's.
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
        EasyUpgrade.InitCtrl();

        btnMgr = transform.Find("BtnMgr").GetComponent<Button>();
        btnMgr.OnClickAddListener(OnMgrClick);
        // Remembered so OnPointUp can put the button back after a drag has moved it.
        mgrDefaultPos = btnMgr.transform.localPosition;
        // Only the first order item gets the press, drag and release callbacks. This runs after
        // orderPanel.Init, and orderItems needs at least one entry here or the index throws.
        EventTriggerListener.Get(orderPanel.orderItems[0].gameObject).onDown = OnPointDown;
        EventTriggerListener.Get(orderPanel.orderItems[0].gameObject).onUp = OnPointUp;
        EventTriggerListener.Get(orderPanel.orderItems[0].gameObject).onDrag = OnDrag;
    }

    protected override void OnPreOpen() {
        adUpPanel.OnPreOpen();
        EasyUpgrade.OnPreOpen();
        // Delays the mission refresh by half a second; RefreshMission waits another half second in
        // its coroutine before filling the progress.
        Invoke("RefreshMission", 0.5f);
    }

    // The base window registers (InitMsg) and clears (ClearMsg) the handlers on each open and close.
    protected override void OnOpen() {
        // Runs on every open, so the area list, research button and marketing expert are rebuilt
        // each time, not only on first build.
        topPanel.ShowIncome(true);
        RefreshInfoList();
        RefreshResearch();
        RefreshMarketingExpert();
    }

    protected override void InitMsg() {
        topPanel.InitMsg();
        adUpPanel.InitMsg();
        EasyUpgrade.InitMsg();
        Send.RegisterMsg(SendType.MissionChange, MissionTip);
        Send.RegisterMsg(SendType.MissionValueChange, MissionValueChange);
        Send.RegisterMsg(SendType.PurchaseSuccess, UnlockMarketingExpert);
        Send.RegisterMsg(SendType.ResearchUnlock, ResearchRefreshMsg);
        // Two handlers listen to MissionChange. ClearMsg must remove both, or a reopened
        // window would get duplicate callbacks.
        Send.RegisterMsg(SendType.MissionChange, HideMissionGuide);
        Send.RegisterMsg(SendType.WorldChange, WorldChange);
        Send.RegisterMsg(SendType.FlyReward, ShowFlyReward);
    }

    /// <summary>
    /// Each registration in InitMsg has a matching unregister here. A new message handler needs
    /// both, or reopening the window stacks callbacks.
    /// </summary>
    protected override void ClearMsg() {
        topPanel.ClearMsg();
        adUpPanel.ClearMsg();
        EasyUpgrade.ClearMsg();
        Send.UnregisterMsg(SendType.MissionChange, MissionTip);
        Send.UnregisterMsg(SendType.MissionValueChange, MissionValueChange);
        Send.UnregisterMsg(SendType.PurchaseSuccess, UnlockMarketingExpert);
        Send.UnregisterMsg(SendType.ResearchUnlock, ResearchRefreshMsg);
        Send.UnregisterMsg(SendType.MissionChange, HideMissionGuide);
        Send.UnregisterMsg(SendType.WorldChange, WorldChange);
        Send.UnregisterMsg(SendType.FlyReward, ShowFlyReward);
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
        // Senders must put a Vector3 at index 0 and an int at index 1, because the unboxing casts
        // throw on any other type. The rewards fly toward the manager button.
        FlyRewardProxy.PlayFlyReward((Vector3)objs[0], (int)objs[1], Vector3.zero, null, btnMgr.transform);
    }

    /// <summary>
    /// Unity passes false when the game goes to the background: it comes back paused.
    /// </summary>
    private void OnApplicationFocus(bool focus) {
        if (!focus)
            UIManager.Instance.Open(Path.PauseWindow, LayerEnum.WindowLayer);
    }

    #region 控件事件
    private void OnWorldClick() {
        // Coins and machine data are saved before the reload only when the world is above 1.
        if (MachineMgr.curWorldID > 1) {
            CurrencyMgr.Instance.SaveData();
            MachineMgr.Instance.SaveData();
        }

        // The world button reopens this same window and sends WorldChange, which rebuilds the game
        // for the selected world.
        UIManager.Instance.Open(Path.BattleWindow, LayerEnum.WindowLayer, Vector3.zero, true);
        Send.SendMsg(SendType.WorldChange, MachineMgr.curWorldID);
    }

    private void OnSettingClick() {
        UIManager.Instance.Open(Path.SettingWindow, LayerEnum.WindowLayer);
    }

    private void OnDoubleRVClick() {
        // The double income window shows the reward ad and gives the boost only once it is watched.
        UIManager.Instance.Open(Path.DoubleRVWindow, LayerEnum.WindowLayer);
    }

    private void OnMissionClick() {
        // Falls back to asking the manager directly, so the button does nothing until a current
        // mission exists.
        if (curMissionInfo == null) {
            curMissionInfo = MissionMgr.Instance.GetCurMission();
            if (curMissionInfo == null) {
                return;
            }
        }
        // The guide is hidden when the mission window opens. RefreshMissionProgress shows it again
        // on its next run if the target is still met.
        missionGuideTr.gameObject.SetActive(false);
        UIManager.Instance.Open(Path.MissionWindow, LayerEnum.WindowLayer, Vector3.zero, true);
    }

    private void OnShopClick() {
        UIManager.Instance.Open(Path.ShopWindow, LayerEnum.WindowLayer);
    }

    private void OnNoAdClick() {
        // While no-ads is bought and running, listeners get RemoveAD again. Otherwise the no-ads
        // offer opens.
        if (NoAdsMgr.Instance.CanUse()) {
            Send.SendMsg(SendType.RemoveAD);
        }
        else {
            UIManager.Instance.Open(Path.NoAdWindow, LayerEnum.WindowLayer);
        }
    }

    private void OnResearchClick() {
        // The research card view opens on the research in progress, else the next one to do.
        if (curResearch == null) {
            Debug.Log("no new Research!");
            return;
        }

        UIManager.Instance.Open(Path.ResearchWindow, LayerEnum.WindowLayer, curResearch);
    }
    private void OnMgrClick() {
        UIManager.Instance.Open(Path.EasyUpgradeWindow, LayerEnum.WindowLayer);
    }
    private void OnPointDown(BaseEventData arg0) {
        // Hides the quick upgrade panel while the order item is held. OnPointUp calls its
        // OnPreOpen again on release.
        EasyUpgrade.gameObject.SetActive(false);
        firstInput = Input.mousePosition;
    }
    private void OnPointUp(BaseEventData arg0) {
        // Puts back the manager button that OnDrag moved under the pointer, then ends the order
        // panel's drag.
        btnMgr.transform.localPosition = mgrDefaultPos;
        EasyUpgrade.OnPreOpen();
        orderPanel.EndDrag();
    }
    private void OnDrag(BaseEventData arg0) {
        // The drag only acts once the pointer is more than 133 pixels from where it went down, and
        // it skips frames where the pointer has not moved since the last one handled. A press at
        // (100,100) with the pointer at (200,200) is about 141 pixels away, so the button follows.
        if (Vector2.Distance(Input.mousePosition, firstInput) > 133f && inputPos != (Vector2)Input.mousePosition) {
            btnMgr.transform.position = Input.mousePosition;
            inputPos = Input.mousePosition;
            PointerEventData ped = arg0 as PointerEventData;
            orderPanel.DragItem(ped);
        }
    }

    #endregion

    private void RefreshMission() {
        // Reloaded each time, so after a claim the button moves on to the next mission.
        curMissionInfo = MissionMgr.Instance.GetCurMission();
        // With no current mission, both the progress bar and the guide are hidden.
        if (curMissionInfo == null) {
            missionProgressTr.gameObject.SetActive(false);
            missionGuideTr.gameObject.SetActive(false);
            return;
        }

        missionProgressTr.gameObject.SetActive(true);
        // The max is set now and again after the delay, since the mission may have changed in
        // between.
        sliderMission.maxValue = (float)curMissionInfo.TargetValue;
        Debug.Log("mission index " + MissionMgr.Instance.completeCount);
        // The callback reads the field, not a local copy. If another refresh replaced or cleared
        // curMissionInfo during the half second, the callback shows that newer state.
        StartCoroutine(After(0.5f, () => {
            if (curMissionInfo == null) {
                missionProgressTr.gameObject.SetActive(false);
                missionGuideTr.gameObject.SetActive(false);
                return;
            }
            sliderMission.maxValue = (float)curMissionInfo.TargetValue;
            RefreshMissionProgress();
            RefreshInfoList();
        }));
    }

    /// <summary>
    /// Runs the action once after the given seconds. As a coroutine on this window, it stops if the
    /// window's GameObject is deactivated or destroyed first.
    /// </summary>
    private static IEnumerator After(float seconds, Action action) {
        yield return new WaitForSeconds(seconds);
        action();
    }

    private void RefreshMissionProgress() {
        // The progress shown, at most the target.
        float value = (float)MissionMgr.Instance.GetCurrentNum(curMissionInfo);
        sliderMission.value = value;
        txtMissionDesc.text = curMissionInfo.GetDesc();
        // With value 30 and TargetValue 120, percent is 25. The cast truncates, and a
        // TargetValue of zero gives a float infinity or NaN, not an exception.
        int percent = (int)(value * 100 / curMissionInfo.TargetValue);
        txtMissionProgress.text = percent + "%";

        // The guide and the progress bar show one at a time: the guide once progress reaches the
        // target, such as 120 of 120, otherwise the bar.
        bool canMissionGuide = value >= curMissionInfo.TargetValue;
        missionGuideTr.gameObject.SetActive(canMissionGuide);
        missionProgressTr.gameObject.SetActive(!canMissionGuide);
    }

    private void RefreshResearch() {
        // The animator is switched off first, so only the ready branch below turns the pulse back
        // on.
        animResearch.SetBool("isAnim", false);
        animResearch.enabled = false;
        // The research in progress in the current world, else the first one not done yet.
        ResearchGroup group = ResearchMgr.Instance.GetGroup(MachineMgr.curWorldID);
        // The fallback walks RefResearch.cacheMap keys in their enumeration order, mapped to this
        // world's infos. FirstOrDefault gives null when every one is unlocked, and that hides the
        // button.
        curResearch = group.curResearch ?? RefResearch.cacheMap.Keys.Select(group.GetInfo).FirstOrDefault(info => !info.IsUnlock);

        if (curResearch == null) {
            // Stops any countdown from the previous research before a new state is shown.
            CancelInvoke("RefreshResearchTime");
            btnResearch.gameObject.SetActive(false);
            return;
        }

        if (curResearch.state != ResearchState.Lock) {
            CancelInvoke("RefreshResearchTime");
            if (curResearch.state == ResearchState.Researching) {
                researchTimeTr.gameObject.SetActive(true);
                imgResearchTip.gameObject.SetActive(false);

                ts = TimeSpan.FromSeconds(curResearch.GetNeedTime());
                // Hours come from TotalHours so they do not wrap at a day: 90061 seconds is 1 day,
                // 1 hour, 1 minute and 1 second, and prints 25:01:01.
                txtResearchTime.text = ((int)ts.TotalHours).ToString("00") + ts.ToString(@"\:mm\:ss");
                // The first tick comes after one second, then one each second. The CancelInvoke
                // above keeps only one repeat running.
                InvokeRepeating("RefreshResearchTime", 1, 1);
            }
            else {
                // A research ready to start or to collect asks the player, showing its full study time.
                researchTimeTr.gameObject.SetActive(false);
                imgResearchTip.gameObject.SetActive(true);
                animResearch.enabled = true;
                animResearch.SetBool("isAnim", true);

                // Uses the research's configured Time rather than GetNeedTime, so the text shows
                // its full length.
                ts = TimeSpan.FromSeconds(curResearch.refResearch.Time);
                txtResearchTime.text = ((int)ts.TotalHours).ToString("00") + ts.ToString(@"\:mm\:ss");
            }
            btnResearch.gameObject.SetActive(true);
        }
        else {
            // A locked research hides the button entirely.
            btnResearch.gameObject.SetActive(false);
        }
    }

    private void RefreshResearchTime() {
        // When the research is no longer running, for example because it was done, the countdown
        // stops itself.
        if (curResearch.state != ResearchState.Researching) {
            CancelInvoke("RefreshResearchTime");
            // RefreshResearch then picks the research again and may start a fresh countdown for
            // it.
            RefreshResearch();
            return;
        }
        // GetNeedTime is read again on each tick, so the text follows what the research reports
        // rather than a local counter.
        ts = TimeSpan.FromSeconds(curResearch.GetNeedTime());
        txtResearchTime.text = ((int)ts.TotalHours).ToString("00") + ts.ToString(@"\:mm\:ss");
    }

    private void RefreshInfoList() {
        // Rebuilt from scratch with one query per area manager, so after filtering the list holds
        // zero to four entries.
        infoList.Clear();
        infoList.Add(SandMgr.Instance.GetInfo(MachineMgr.curWorldID));
        infoList.Add(OfficeMgr.Instance.GetInfo(MachineMgr.curWorldID));
        infoList.Add(MachineMgr.Instance.GetInfo(MachineMgr.curWorldID));
        infoList.Add(AutoAreaMgr.Instance.GetInfo(MachineMgr.curWorldID));
        // Keeps only the area entries that belong to the current world.
        infoList.RemoveAll(info => info == null || info.worldID != MachineMgr.curWorldID);
    }
    public void RefreshTopLayout() {
        RefreshMarketingExpert();
        // Runs the top panel's InitCtrl again to rebuild its layout after the marketing expert is
        // refreshed.
        topPanel.InitCtrl();
    }

    private void RefreshMarketingExpert() {
        // The marketing expert would show in world 2 once bought; no purchase records it, so it stays hidden.
        marketingExpertTr.gameObject.SetActive(false);
    }
}
