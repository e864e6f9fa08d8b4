/*
 * Shows one office upgrade row. SetData binds an OfficeData, and RefreshInfo copies its level,
 * max, cost and upgrade flag into the base view's fields, then writes the level text, description
 * and stars. Upgrade clicks and ad rewards level the data up.
 */
using UnityEngine;
using UnityEngine.UI;

public class OfficeUpgradeView : UpgradeView
{
    public OfficeData data;

    #region override UpgradeView Method
    public override void Init(GameObject _go)
    {
        base.Init(_go);
    }

    public void SetData(OfficeData _data)
    {
        // A null argument is ignored, so the row keeps its earlier data.
        if (_data == null) return;
        data = _data;
        RefreshInfo();
    }

    public override void ClearData()
    {
        base.ClearData();
        data = null;
    }

    public override void OnUpgradeClick()
    {
        if (data == null || !data.CanUpgrade()) return;

        base.OnUpgradeClick();

        OfficeUpgradeWindow.Instance.Upgrade();
        curUpgradeCount++;
        data.LvUp();
    }

    public override void OnResearchClick()
    {
        // Office items have no research limit, so the research button stays hidden.
    }

    public override void OnFreeClick()
    {
        // Nothing: the free button stays hidden, as nothing sets freeUpgrade, so no ad is asked for.
    }

    public override void SuccessAD()
    {
        base.SuccessAD();
        data.LvUp(true);
    }

    public override void Refresh(bool open = false)
    {
        base.Refresh(open);
        // RefreshInfo runs before RefreshBtn, so the buttons are redrawn after lv, cost and
        // canUpgrade are updated.
        RefreshInfo();
        RefreshBtn();
    }

    void RefreshInfo()
    {
        if (data == null) return;
        lv = data.Lv;
        max = data.maxLv;
        isMax = data.IsMax();
        cost = data.GetCost();
        canUpgrade = data.CanUpgrade();
        txtLv.text = string.Format("Lv {0}/{1}", lv, max);
        // The {1:0.##} format prints at most two decimals: 1.5 shows as 1.5, and 2.0 as 2.
        txtDesc.text = string.Format("{0}: {1:0.##}", data.refOffice.Desc, data.GetValue());
        ShowStar(lv, max);
    }

    public override void RefreshBtn()
    {
        base.RefreshBtn();
    }
    #endregion

}
