using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class OrderWindow : BaseWindowWrapper<OrderWindow>
{
    private Button btnClose;
    private Button btnAccept;
    private Button btnRefresh;
    private Button btnReward;
    private Button btnAd;
    private Button btnOutTime;
    private Transform acceptTr;
    private Transform doOrderTr;
    private Text txtDesc;
    private Text txtBrick;
    private Text txtTime;
    private Text txtReward;
    private Text txtRefreshTime;
    private Text txtRefreshCost;
    private Text txtRemainTime;
    private Text txtBtnReward;
    private Text txtAdRewardMin;

    private OrderInfo curOrderInfo;
    private OrderState state;
    private Image imgFill;
    private float curTime;//剩余时间戳
    private float refreshTime;//刷新时间戳

    private List<Image> imgBuildingList;
    private int modelBuildingID;
    private int buildingID;

    private BaseAreaBuilding curAreaBuilding;

    #region override BaseWindow Method
    protected override void InitCtrl()
    {
        base.InitCtrl();
        acceptTr = transform.Find("ui/modelAccept");
        doOrderTr = transform.Find("ui/modelDoOrder");
        btnClose = transform.Find("ui/btnClose").GetComponent<Button>();
        btnClose.onClick.AddListener(OnCloseClick);
        btnAccept = acceptTr.GetButton("btnAccept");
        btnAccept.onClick.AddListener(OnAcceptClick);
        btnRefresh = acceptTr.GetButton("btnRefresh");
        btnRefresh.onClick.AddListener(OnRefreshClick);
        btnReward = doOrderTr.GetButton("btnReward");
        btnReward.onClick.AddListener(OnRewardClick);
        btnAd = doOrderTr.GetButton("btnAd");
        btnAd.onClick.AddListener(OnAdClick);
        btnOutTime = doOrderTr.GetButton("btnOutTime");
        btnOutTime.onClick.AddListener(OnOutTimeClick);

        txtDesc = acceptTr.GetText("imgMsgBg/txtDesc");
        txtBrick = acceptTr.GetText("imgMsgBg/imgBrickCount/txtBrick");
        txtTime = acceptTr.GetText("imgMsgBg/imgTime/txtTime");
        txtReward = acceptTr.GetText("imgMsgBg/imgCash/txtReward");
        txtRefreshTime = acceptTr.GetText("txtRefreshRemainTime");
        txtRefreshCost = acceptTr.GetText("btnRefresh/Text");

        txtRemainTime = doOrderTr.GetText("imgBrickCount/txtRemainTime");
        txtBtnReward = doOrderTr.GetText("btnReward/Text");
        txtAdRewardMin = doOrderTr.GetText("btnAd/txtAdRewardMin");
        imgFill = doOrderTr.GetImage("img/imgFill");
        imgBuildingList = new List<Image>();
        // The window always looks up orders for building 15001. Refresh binds the first order with
        // this building ID.
        modelBuildingID = 15001;
        buildingID = modelBuildingID;
         
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // This needs at least five arguments. "as" yields null for any other type, and
        // OnRefreshClick dereferences this field.
        curAreaBuilding = mArgs[4] as BaseAreaBuilding;
        Refresh();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Times are not recalculated for orders that are still locked or already finished.
        if(state != OrderState.Unlock && state != OrderState.Finish)
            RefreshTime();
    }

    protected override void InitMsg()
    {
        CSGMessenger.AddListener(CSGEvent.RefreshOrder, RefreshOrder);
    }

    protected override void ClearMsg()
    {
        CSGMessenger.RemoveListener(CSGEvent.RefreshOrder, RefreshOrder);
    }
    #endregion

    void RefreshOrder(object[] objs)
    {
        RefreshTime();
    }

    void Update()
    {
        // Nothing is updated until the order list exists.
        if (GameData.Instance.orderInfoList == null) return;
        if (curOrderInfo != null && curOrderInfo.orderState == OrderState.Begin)
        {
            UpdateTime();
        }

        if (GameData.Instance.orderId < 5)
        {
            // 3600 * 6 is 21600 seconds, or six hours. When curTime is at least that far ahead,
            // the order is reset and curTime drops to now, so the reset doesn't repeat every
            // frame.
            if (curTime - TimeUtils.CurrentSecond_d_L >= 3600 * 6)
            {
                ReSetOrder();
                curTime = TimeUtils.CurrentSecond_d_L;
            }
        }
        if (TimeUtils.CurrentSecond_d_L - refreshTime >= 3600 * 6)
        {
            txtRefreshTime.text = "0 H 00 M";
        }
        else
        {
            // This counts down six hours from refreshTime, with minutes truncated. For example,
            // after 2.5 hours 12600 seconds remain, shown as "3 H 30 M".
            int timeRemainder = (int)(3600 * 6 - (TimeUtils.CurrentSecond_d_L - refreshTime));
            int hour = timeRemainder / 3600;
            int minutes = (timeRemainder - hour * 3600) / 60;
            txtRefreshTime.text = string.Format("{0} H {1:D2} M", hour, minutes);
        }
    }

    void OnCloseClick()
    {

        // Closing marks the order finished and resets its window state, so the next open rolls a
        // fresh time in RefreshTime.
        curOrderInfo.orderState = OrderState.Finish;
        curOrderInfo.orderWindowState = OrderWindowState.FirstCome;
        AnalyticsEvent.Instance.RecordPlot(2, 135);

        AnalyticsEvent.Instance._curBuildStep += 1;

        CloseWindow();
    }

    void OnAcceptClick()
    {
        if ((curOrderInfo.demandID == 100002))
        {
            AnalyticsEvent.Instance.RecordPlot(2, 140);
            CloseWindow();
            SceneMgr.Instance.ShowCameraPath(2, 25, () =>
                {
                    AnalyticsEvent.Instance._curBuildStep += 1;
                });
        }

        // Once two or more orders are finished, accepting one forces the hospital tutorial to end.
        if (GameData.Instance.orderListFinished >= 2)
        {
            HomeMapMgr.Instance.ForceFinish_HospitalTutorial();
        }

        curOrderInfo.orderState = OrderState.Begin;
        GameData.Instance.orderStartNum = GameData.Instance.orderStartNum + 1;
        AnalyticsEvent.Instance.RecordOrder(3);

        // The duration is scaled down by the first skill's value. An operateTime of 600 with a
        // value of 0.2 gives 480 seconds. The int cast drops fractions.
        int spendTime = (int)(curOrderInfo.operateTime * (1 - GameDataUtils.GetSkillValue(GameData.Instance.playerInfo.skillInfoList[0].level)));
        curOrderInfo.EndTime = TimeUtils.CurrentSecond_d_L + spendTime;
        // curTime tracks the end timestamp, so the cost and countdown logic read the same value.
        curTime = curOrderInfo.EndTime;
        RefreshTime();
        CSGMessenger.Broadcast(CSGEvent.RefreshOrderMark);
    }

    void OnRefreshClick()
    {
        GameData.Instance.orderId = GameData.Instance.orderId + 1;
        long consumeMoney = AcceRandomModelStateUtil.ConsumeCash(curTime);
        // If payment fails, the order state is left unchanged.
        if (!GameDataUtils.ConsumeMoney(consumeMoney, EConsumeType.eOrderAccelerate))
            return;
        PlayEffectSuccess();
        AudioMgr.PlaySound(AudioNameType.System_BusinessUpdate);
        SceneMgr.Instance.ShowFloat(string.Format("-{0}", consumeMoney), Camera.main.ScreenToWorldPoint(new Vector3(Screen.width >> 1, Screen.height >> 1, 0)));
        AnalyticsEvent.Instance.RecordPlot(2, 136);
        AnalyticsEvent.Instance.RecordConsumeGold(consumeMoney);
        AnalyticsEvent.Instance.RecordOrder(1);

        if (curAreaBuilding.Config().ID == 11018)
        {
            if (AnalyticsEvent.Instance._curBuildStep == 13)
            {
                AnalyticsEvent.Instance._curBuildStep = 14;
                AnalyticsEvent.Instance.RecordPlot(2, 137);

            }
        }

        curOrderInfo.orderState = OrderState.Begin;
        GameData.Instance.orderStartNum = GameData.Instance.orderStartNum + 1;
        // Paying sets the end time from curTime, not from a fresh duration.
        curOrderInfo.EndTime = curTime;
        RefreshTime();
        CSGMessenger.Broadcast(CSGEvent.RefreshOrderMark);
    }

    void OnRewardClick()
    {
        // Paying to finish early is allowed only while the order is in progress.
        if (state == OrderState.Doing )
        {
            long consumeMoney = AcceRandomModelStateUtil.ConsumeCash(curTime);
            if (!GameDataUtils.ConsumeMoney(consumeMoney, EConsumeType.eOrderAccelerate))
                return;

            PlayEffectSuccess();
            AudioMgr.PlaySound(AudioNameType.System_BusinessUpdate);
            SceneMgr.Instance.ShowFloat(string.Format("-{0}", consumeMoney), Camera.main.ScreenToWorldPoint(new Vector3(Screen.width >> 1, Screen.height >> 1, 0)));
            AcceRandomModelStateUtil.RecordCashPlot(curTime);
            AnalyticsEvent.Instance.RecordConsumeGold(consumeMoney);
            AnalyticsEvent.Instance.RecordOrder(2);
            curOrderInfo.EndTime = curTime;
            RefreshTime();
        }
    }

    void OnAdClick()
    {
        if (AdManager.Instance.IsValidRewardVideo())
        {
            AnalyticsEvent.Instance.RecordAD(EAdOrigin.eReducerOrderTime);
            AdManager.Instance.ShowVideoAdOrigin(EAdOrigin.eReducerOrderTime);
        }
        else
        {
            CommonTipWindow.OpenWindow(TextTranslate.Instance.Get("No Ads"));
        }
    }

    void OnOutTimeClick()
    {
        // The expired-order button works only in the End state. It finishes the order and resets
        // it.
        if (state == OrderState.End && curOrderInfo != null)
        {
            PlayEffectSuccess();
            curOrderInfo.orderState = OrderState.Finish;
            curOrderInfo.orderWindowState = OrderWindowState.FirstCome;
            ReSetOrder();
            AnalyticsEvent.Instance.RecordOrder(4);

        }
    }

    void SuccessAD()
    {
        AnalyticsEvent.Instance.RecordOrder(7);
        GameData.Instance.orderId = GameData.Instance.orderId + 1;
        if (SceneMgr.Instance == null) return;
        curOrderInfo.EndTime = curTime;
        RefreshTime();
    }

    void Refresh()
    {
        if (GameData.Instance.orderInfoList == null) return;
        foreach (var item in GameData.Instance.orderInfoList)
        {
            // The first match wins. If nothing matches, curOrderInfo and state keep their previous
            // values.
            if (item.buildingID == buildingID)
            {
                curOrderInfo = item;
                state = item.orderState;
                break;
            }
        }
    }

    Image GetImgBuilding(string imgName)
    {
        return null;
    }

    void RefreshTime()
    {
        // FirstCome and Timeout both roll a new random time. Other states keep the current
        // curTime.
        if (curOrderInfo.orderWindowState == OrderWindowState.FirstCome)
            curTime = RandomOrderTime(curOrderInfo.operateTime);
        else if (curOrderInfo.orderWindowState == OrderWindowState.Timeout)
        {
            curTime = RandomOrderTime(curOrderInfo.operateTime);
        }
        // Refresh runs last, so state reflects the order after any change above.
        Refresh();
    }

    public void OpenWindow(BaseAreaBuilding _curAreaBuilding)
    {
        if (curOrderInfo != null)
        {
            txtDesc.text = TextTranslate.Instance.Get(_curAreaBuilding.Config().description);
            txtBrick.text = GameTool.FormatCurrency(curOrderInfo.takeBrick);
            txtTime.text = StringUtil.FormatTime((int)curOrderInfo.operateTime);
            txtReward.text = GameTool.FormatCurrency(curOrderInfo.buildReward);
            // The cost is computed once from curTime here and is not updated while the window
            // stays open.
            txtRefreshCost.text = GameTool.FormatCurrency(AcceRandomModelStateUtil.ConsumeCash(curTime));
            txtRemainTime.text = StringUtil.FormatTime((int)curOrderInfo.operateTime);
            txtBtnReward.text = string.Format("{0}{1}", TextTranslate.Instance.Get("Finish"), GameTool.FormatCurrency(AcceRandomModelStateUtil.ConsumeCash(curTime)));
            txtAdRewardMin.text = string.Format("{0} min", GameDataUtils.GetCommonReduceTime());
            // This restarts the six-hour refresh countdown shown in Update, but only when an order
            // is bound.
            refreshTime = TimeUtils.CurrentSecond_d_L;
        }
    }
}
