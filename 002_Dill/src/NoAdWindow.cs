/// <summary>
/// Lists the timed no-ads offers (the NoAds2 and NoAds7 products) in a fixed pool of rows, one
/// NoAdLimitView per child of the Views transform, built once in InitCtrl. Each open refills the
/// rows in IAPList order and hides rows that have no offer. A RemoveAD message closes the window.
/// </summary>
public class NoAdWindow : BaseWindowWrapper<NoAdWindow>
{
    // Fields
    private UnityEngine.UI.Button btnClose; // 0x24
    private System.Collections.Generic.List<IAPData> iapList; // 0x28
    private System.Collections.Generic.List<NoAdLimitView> viewList; // 0x2C
    // Methods
    protected override void InitCtrl()
    {
        btnClose = transform.Find("BtnClose").GetComponent<UnityEngine.UI.Button>();
        btnClose.onClick.AddListener(OnCloseClick);
        viewList = new System.Collections.Generic.List<NoAdLimitView>();
        foreach (UnityEngine.Transform tr in transform.Find("Views"))
            viewList.Add(new NoAdLimitView(tr.gameObject));
    }
    protected override void OnPreOpen() { RefreshList(); }
    protected override void OnOpen() { }
    protected override void InitMsg() { Send.RegisterMsg(SendType.RemoveAD, RemoveAd); }
    protected override void ClearMsg() { Send.UnregisterMsg(SendType.RemoveAD, RemoveAd); }
    private void RemoveAd(object[] objs) { CloseWindow(); }
    private void OnCloseClick() { CloseWindow(); }
    private void RefreshList()
    {
        // Offers beyond the number of pooled rows get no row, so three matches with two rows shows
        // only the first two.
        iapList = IAPManager.Instance.IAPList.FindAll(x => x.rewardType == IAPRewardType.NoAds2 || x.rewardType == IAPRewardType.NoAds7);
        for (int i = 0; i < viewList.Count; i++)
        {
            if (i < iapList.Count)
                viewList[i].SetData(iapList[i]);
            else
                viewList[i].ClearData();
        }
    }
}
