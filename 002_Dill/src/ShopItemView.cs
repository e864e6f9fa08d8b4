/*
 * Holds one shop item's info for display: SetData stores it and refreshes, ClearData drops it, and
 * Refresh returns early when no info is set.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShopItemView
{
    private GameObject itemGo;
    private ShopItemInfo shopItemInfo;
    private Button btnClick;

    public void SetData(ShopItemInfo itemInfo)
    {
        this.shopItemInfo = itemInfo;
        
        Refresh();
    }

    public void ClearData()
    {
        shopItemInfo = null;
    }

    private void Refresh()
    {
        if (shopItemInfo == null) return;
       
    }

    private void OnClick()
    {
    }
}
