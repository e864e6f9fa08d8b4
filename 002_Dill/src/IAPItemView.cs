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
        // With no data the item's object is left as it is. Otherwise it is shown and the price
        // text is set.
        if (iapData == null)
            return;
        
        go.SetActive(true);
        
        txtCost.text = "$" + iapData.price;
    }
    
    private void OnBuyClick()
    {
        IAPController.Instance.OnBuy(iapRewardType, Callback);
    }
    
    /// <summary>
    /// Failed purchases end here silently. Only success logs, plays the pop sound and broadcasts
    /// System_IAP_Success carrying the reward type.
    /// </summary>
    private void Callback(bool success)
    {
        if (success == false)
            return;
        
        TDLogManager.Instance.AdsLog("buy");
        AudioManager.Instance.PlayAudio(AudioType.POP);
        
        var args = MessageEventArgs.Get<MessageEventArgs>();
        args.MessageID = MessageEventDefine.System_IAP_Success;
        args.Value = iapRewardType;
        
        AppFacade.Dispatch(this, args);
    }
}
