/*
 * One row of the sand upgrade list, bound to a SandData. SetData stores the data and calls
 * Refresh, which runs the base refresh, copies level, cost and limits from the data into the base
 * fields, and then redraws the buttons. A click on upgrade tells SandUpgradeWindow before the
 * level rises, so its next list refresh can place the tutorial finger.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row in the sand upgrade list.
/// </summary>
public class SandUpgradeView : UpgradeView
{
    public SandData data;

    public override void Init(GameObject _go)
    {
        base.Init(_go);
    }

    public void SetData(SandData _data)
    {
        data = _data;

        Refresh();
    }

    public override void ClearData()
    {
        base.ClearData();

        data = null;
    }

    public override void OnUpgradeClick()
    {
        // A click is ignored while the data says it cannot upgrade.
        if (!data.CanUpgrade())
            return;
        SandUpgradeWindow.Instance.Upgrade();
        curUpgradeCount++;
        data.LvUp();
    }

    public override void OnResearchClick()
    {
        // The locked research that limits this row, for this world and the sand area, is passed as
        // the window's argument.
        UIManager.Instance.Open(Path.ResearchWindow, LayerEnum.WindowLayer, ResearchMgr.Instance.GetLockInfoWithSkill(data.worldID, ResearchArea.Sand, data.GetLimitType()));
    }

    public override void OnFreeClick()
    {
        // Nothing: the free button stays hidden, as nothing sets freeUpgrade, so no ad is asked for.
    }

    public override void SuccessAD()
    {
        data.LvUp(true);
    }

    public override void Refresh(bool open = false)
    {
        base.Refresh(open);

        // After ClearData the base part still refreshes, but the row's own text is left alone.
        if (data == null)
        {
            return;
        }

        RefreshInfo();
        RefreshBtn();
    }

    private void RefreshInfo()
    {
        lv = data.Lv;
        max = data.maxLv;
        isMax = data.IsMax();
        cost = data.GetCost();
        canUpgrade = data.CanUpgrade();
        needResearch = data.ResearchLimit();
        txtLv.text = string.Format("Lv {0}/{1}", lv, max);
        // The value shows at most two decimals, so 2.456 reads "2.46" and 1.5 reads "1.5".
        txtDesc.text = string.Format("{0}: {1:0.##}", data.refSand.Desc, data.GetValue());
        ShowStar(lv, max);
    }

    public override void RefreshBtn()
    {
        base.RefreshBtn();
    }
}
