/// <summary>
/// Sells the permanent no-ads upgrade and shows the player's current no-ads status. On open it
/// looks up the NoAdsPlus product to price the buy button. RefreshBtn then sorts the state into
/// Plus, Limit or None, which picks between the Activated mark, the buy button and a countdown. A
/// successful purchase sets IsPlus, broadcasts RemoveAD and redraws, and while a limit runs Update
/// redraws the countdown about once a second.
/// </summary>
public class NoAdPlusWindow : BaseWindowWrapper<NoAdPlusWindow>
{
    // Fields
    private UnityEngine.UI.Button btnClose; // 0x24
    private UnityEngine.UI.Button btnBuy; // 0x28
    private UnityEngine.UI.Text txtCost; // 0x2C
    private UnityEngine.Animator animIcon; // 0x30
    private UnityEngine.Transform activatedTr; // 0x34
    private IAPData iapData; // 0x38
    private int closeCount; // 0x3C
    private UnityEngine.Transform limitTime; // 0x40
    private UnityEngine.UI.Text txtLimitTime; // 0x44
    private RemoveADType removeADType; // 0x48
    private float curCheckTime; // 0x4C
    private float checkTime; // 0x50
    // Methods
    protected override void InitCtrl()
    {
        btnClose = transform.Find("BtnClose").GetComponent<UnityEngine.UI.Button>();
        btnBuy = transform.Find("BtnBuy").GetComponent<UnityEngine.UI.Button>();
        txtCost = transform.Find("BtnBuy/TxtCost").GetComponent<UnityEngine.UI.Text>();
        activatedTr = transform.Find("Activated");
        limitTime = transform.Find("LimitTime");
        txtLimitTime = transform.Find("LimitTime/TxtLimitTime").GetComponent<UnityEngine.UI.Text>();
        // Interval in seconds between countdown redraws in Update.
        checkTime = 1f;
        btnClose.onClick.AddListener(OnCloseClick);
        btnBuy.onClick.AddListener(OnBuyClick);
    }
    protected override void OnPreOpen()
    {
        // IAPList must hold a NoAdsPlus entry, because its price is read on the next line.
        iapData = IAPManager.Instance.IAPList.Find(x => x.rewardType == IAPRewardType.NoAdsPlus);
        txtCost.text = "$" + iapData.price;
        RefreshBtn();
    }
    protected override void OnOpen() { }
    protected override void OnClose() { closeCount++; }
    protected override void InitMsg() { }
    protected override void ClearMsg() { }
    private void OnCloseClick() { CloseWindow(); }
    private void OnBuyClick() { IAPManager.Instance.OnBuy(iapData.id, CallBack); }
    /// <summary>
    /// Plus is granted only for a purchase that went through.
    /// </summary>
    private void CallBack(bool success)
    {
        if (!success)
            return;
        NoAdsMgr.Instance.IsPlus = true;
        Send.SendMsg(SendType.RemoveAD);
        RefreshBtn();
    }
    private void Update()
    {
        curCheckTime += UnityEngine.Time.deltaTime;
        if (curCheckTime >= checkTime)
        {
            // Resetting to zero instead of subtracting drops the leftover fraction, so redraws
            // come slightly more than a second apart.
            curCheckTime = 0f;
            RefreshLimitTime();
        }
    }
    private void RefreshBtn()
    {
        // Plus outranks a running limit, so CanUse is only consulted when IsPlus is false.
        removeADType = NoAdsMgr.Instance.IsPlus ? RemoveADType.Plus : NoAdsMgr.Instance.CanUse() ? RemoveADType.Limit : RemoveADType.None;
        activatedTr.gameObject.SetActive(removeADType == RemoveADType.Plus);
        btnBuy.gameObject.SetActive(removeADType != RemoveADType.Plus);
        RefreshLimitTime();
    }
    private void RefreshLimitTime()
    {
        limitTime.gameObject.SetActive(removeADType == RemoveADType.Limit);
        // GetLimitTime is read as ticks and clamped at zero, so an expired limit shows 0.00:00:00.
        // For example, 900,000,000,000 ticks (90,000 s) formats as 1.01:00:00.
        if (removeADType == RemoveADType.Limit)
            txtLimitTime.text = System.TimeSpan.FromTicks(System.Math.Max(0L, NoAdsMgr.Instance.GetLimitTime())).ToString(@"d\.hh\:mm\:ss");
    }
}
