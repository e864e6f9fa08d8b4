/// <summary>
/// Binds one row of the no-ads offer list to an IAPData entry. The constructor finds the row's
/// child texts and wires its buy button, SetData shows the entry and ClearData hides the row.
/// Buying goes through IAPManager, and a successful purchase passes the entry's rewardNum to
/// NoAdsMgr.SetLimit.
/// </summary>
public class NoAdLimitView
{
    // Fields
    private UnityEngine.GameObject go; // 0x8
    private UnityEngine.UI.Text txtTime; // 0xC
    private UnityEngine.UI.Text txtDesc; // 0x10
    private UnityEngine.UI.Text txtCost; // 0x14
    private UnityEngine.UI.Button btnBuy; // 0x18
    private IAPData iapData; // 0x1C
    // Methods
    public NoAdLimitView(UnityEngine.GameObject _go)
    {
        go = _go;
        txtTime = go.transform.Find("TxtTime").GetComponent<UnityEngine.UI.Text>();
        txtDesc = go.transform.Find("TxtDesc").GetComponent<UnityEngine.UI.Text>();
        btnBuy = go.transform.Find("BtnBuy").GetComponent<UnityEngine.UI.Button>();
        txtCost = go.transform.Find("BtnBuy/TxtCost").GetComponent<UnityEngine.UI.Text>();
        btnBuy.onClick.AddListener(OnBuyClick);
    }
    public void SetData(IAPData _iapData)
    {
        iapData = _iapData;
        go.SetActive(true);
        // rewardNum is both the label and the amount later passed to SetLimit, so a value of 7
        // shows "7 days" and grants SetLimit(7).
        txtTime.text = iapData.rewardNum + " days";
        txtDesc.text = iapData.desc;
        txtCost.text = "$" + iapData.price;
    }
    public void ClearData()
    {
        iapData = null;
        go.SetActive(false);
    }
    private void OnBuyClick() { IAPManager.Instance.OnBuy(iapData.id, Callback); }
    /// <summary>
    /// The days are granted only for a purchase that went through.
    /// </summary>
    private void Callback(bool success)
    {
        if (!success)
            return;
        NoAdsMgr.Instance.SetLimit(iapData.rewardNum);
    }
}
