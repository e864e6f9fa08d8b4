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
    private float curTime;//剩余时间(秒)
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
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // The opener passes the world, the building and the bought area after the path and layer.
        curAreaBuilding = mArgs[4] as BaseAreaBuilding;
        modelBuildingID = (int)mArgs[3];
        Refresh();
        RefreshTime();
        OpenWindow(curAreaBuilding);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Times are not recalculated for orders that are not rolled or already finished.
        if(state != OrderState.None && state != OrderState.Done)
            RefreshTime();
    }

    protected override void InitMsg()
    {
        Send.RegisterMsg(SendType.OrderStateChange, RefreshOrder);
    }

    protected override void ClearMsg()
    {
        Send.UnregisterMsg(SendType.OrderStateChange, RefreshOrder);
    }
    #endregion

    void RefreshOrder(object[] objs)
    {
        RefreshTime();
    }

    void Update()
    {
        // Nothing is updated until the order is bound.
        if (curOrderInfo == null) return;
        if (curOrderInfo != null && curOrderInfo.State == OrderState.Doing)
        {
            UpdateTime();
        }

        if (Time.time - refreshTime >= 3600 * 6)
        {
            txtRefreshTime.text = "0 H 00 M";
        }
        else
        {
            // This counts down six hours from refreshTime, with minutes truncated. For example,
            // after 2.5 hours 12600 seconds remain, shown as "3 H 30 M".
            int timeRemainder = (int)(3600 * 6 - (Time.time - refreshTime));
            int hour = timeRemainder / 3600;
            int minutes = (timeRemainder - hour * 3600) / 60;
            txtRefreshTime.text = string.Format("{0} H {1:D2} M", hour, minutes);
        }
    }

    void OnCloseClick()
    {
        // Closing leaves the order as it is: an accepted one goes on running.
        CloseWindow();
    }

    void OnAcceptClick()
    {
        // Only an order waiting for the player can be taken; it runs at the building shown.
        if (curOrderInfo.State != OrderState.Idle)
            return;
        curOrderInfo.AcceptOrder(curOrderInfo.OrderBuildingID);
        // curTime tracks the remaining seconds, so the countdown reads the order's value.
        curTime = curOrderInfo.RemainTime;
        RefreshTime();
        CloseWindow();
    }

    void OnRefreshClick()
    {
        long consumeMoney = OrderMgr.refreshCost;
        // If payment fails, the order state is left unchanged (the order id too).
        if (CurrencyMgr.Instance.GetCoin() < consumeMoney)
            return;
        CurrencyMgr.Instance.AddCoin(-consumeMoney);
        orderId = orderId + 1;
        // Paying rolls a new order in place of the one waiting.
        curOrderInfo.RandomOrder();
        RefreshTime();
        OpenWindow(curAreaBuilding);
    }

    void OnRewardClick()
    {
        // Paying to finish early is allowed only while the order is in progress (Doing, set by
        // AcceptOrder).
        if (state == OrderState.Doing )
        {
            long consumeMoney = ConsumeCash(curTime);
            if (CurrencyMgr.Instance.GetCoin() < consumeMoney)
                return;
            CurrencyMgr.Instance.AddCoin(-consumeMoney);
            curOrderInfo.AddBrick(curOrderInfo.Target - curOrderInfo.CurBrick);
            RefreshTime();
        }
    }

    void OnAdClick()
    {
        if (AdManager.Instance.IsVideoAdReady())
        {
            AdManager.Instance.ShowVideoAd(watched => { if (watched) SuccessAD(); });
        }
        else
        {
            txtAdRewardMin.text = "No Ads";
        }
    }

    void OnOutTimeClick()
    {
        // The expired-order button works only in the OutTime state. It rolls the next order.
        if (state == OrderState.OutTime && curOrderInfo != null)
        {
            curOrderInfo.RandomOrder();
            RefreshTime();
        }
    }

    void SuccessAD()
    {
        orderId = orderId + 1;
        curOrderInfo.AddMinute();
        RefreshTime();
    }

    void Refresh()
    {
        // The order of the world the window was opened for (one a world).
        curOrderInfo = OrderMgr.Instance.GetOrderInfo((int)mArgs[2]);
        state = curOrderInfo.State;
    }

    Image GetImgBuilding(string imgName)
    {
        return null;
    }

    void RefreshTime()
    {
        // A waiting order shows its whole time, a running one what remains.
        curTime = curOrderInfo.RemainTime;
        // Refresh runs last, so state reflects the order after any change above.
        Refresh();
    }

    public void OpenWindow(BaseAreaBuilding _curAreaBuilding)
    {
        if (curOrderInfo != null)
        {
            txtDesc.text = string.Format("<color={0}>{1}</color> #{2}", OrderMgr.GetColorStr(curOrderInfo.Rarity), curOrderInfo.Rarity, curOrderInfo.OrderBuildingID);
            txtBrick.text = curOrderInfo.Target.ToString();
            txtTime.text = FormatTime(curOrderInfo.TargetTime);
            txtReward.text = curOrderInfo.TargetReward.ToString();
            // The refresh cost is the same for every order.
            txtRefreshCost.text = OrderMgr.refreshCost.ToString();
            txtRemainTime.text = FormatTime(curOrderInfo.RemainTime);
            txtBtnReward.text = string.Format("{0}{1}", "Finish", ConsumeCash(curTime));
            txtAdRewardMin.text = string.Format("{0} min", OrderMgr.adRewardMin);
            acceptTr.gameObject.SetActive(curOrderInfo.State != OrderState.Doing);
            doOrderTr.gameObject.SetActive(curOrderInfo.State == OrderState.Doing);
            // This restarts the six-hour refresh countdown shown in Update, but only when an order
            // is bound.
            refreshTime = Time.time;
        }
    }

    /// <summary>
    /// Paid refreshes and ads taken, counted after they are paid for.
    /// </summary>
    private int orderId;

    /// <summary>
    /// The running order's countdown, delivered bricks and price to finish.
    /// </summary>
    void UpdateTime()
    {
        curTime = curOrderInfo.RemainTime;
        txtRemainTime.text = FormatTime(curOrderInfo.RemainTime);
        txtBtnReward.text = string.Format("{0}{1}", "Finish", ConsumeCash(curTime));
        imgFill.fillAmount = curOrderInfo.GetProgress();
    }

    /// <summary>
    /// Finishing at once costs two coins a second left.
    /// </summary>
    long ConsumeCash(float remainTime)
    {
        return (long)(remainTime * 2);
    }

    static string FormatTime(int seconds)
    {
        return string.Format("{0}:{1:D2}", seconds / 60, seconds % 60);
    }
}
