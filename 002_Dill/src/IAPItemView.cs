/*
 * Shows one in-app purchase item. RefreshData reveals the item and prints its price. OnBuyClick
 * passes the item id to IAPManager, and its callback logs an analytics event and broadcasts the
 * reward type.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class IAPItemView
{
    private GameObject go;
    private Button btnBuy;
    private Text txtCost;
    private Transform activatedTr;
    
    private IAPRewardType iapRewardType;
    private IAPData iapData;
    
    public void RefreshData()
    {
        // With no data bound, the item object keeps whatever active state it already had.
        if (iapData == null)
            return;
        
        go.SetActive(true);
        
        txtCost.text = "$" + iapData.price;
    }
    
    private void OnBuyClick()
    {
        // iapData must be bound before this runs, since its id is read without a null check.
        IAPManager.Instance.OnBuy(iapData.id, Callback);
    }
    
    /// <summary>
    /// Failed purchases end here silently. Only success logs and broadcasts PurchaseSuccess
    /// carrying the reward type.
    /// </summary>
    private void Callback(bool success)
    {
        if (success == false)
            return;
        
        FirebaseMgr.Instance.LogEvent("ads", "type", "buy");
        
        Send.SendMsg(SendType.PurchaseSuccess, iapRewardType);
    }
}
