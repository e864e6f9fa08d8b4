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
        // Null is ignored, so the previously set data stays.
        if (_data == null) return;
        data = _data;
        RefreshInfo();
    }

    public override void ClearData()
    {
        base.ClearData();
    }

    public override void OnUpgradeClick()
    {
        if (_data == null) return;
        OfficeData _newData = (OfficeData)_data;
        if (state == UpgradeState.Locking)
        {
            BuyFloorData buyFloorData = GameData.Instance.GetFloorInfo(_newData.floorID).buyFloorData;
            // Before plot 1410, and not at build step 30, a locked row tries to unlock floor area
            // 1 instead. The base upgrade is then skipped entirely.
            if (buyFloorData != null && AnalyticsEvent.Instance != null && AnalyticsEvent.Instance._curPlotIndex < 1410 && AnalyticsEvent.Instance._curBuildStep != 30)
            {
                buyFloorData.TryUnlockFloorArea(1);
                return;
            }
        }

        base.OnUpgradeClick();

        // This runs after the base upgrade, so the plot record and the build step advance follow
        // the upgrade attempt.
        if (isMainUpgrade)
        {
            AnalyticsEvent.Instance.RecordPlot(2, 154);
            TalkingData.Instance.SpendCurrency(_newData.GetWorkerPart().levelInfo.needCash.ToString(), "BusinessUpgrade_medicine_upgrade");
            AnalyticsEvent.Instance._curBuildStep += 1;
        }
    }

    public override void OnResearchClick()
    {
        if (_data == null) return;
        // The build step advances when the ad is shown, not when it completes. Completion is
        // handled in SuccessAD.
        if (AdManager.Instance.IsVideoAdReady())
        {
            AnalyticsEvent.Instance.RecordAD(EAdOrigin.eShowTempWorker);
            AdManager.Instance.isResearch = true;
            AdManager.Instance.ShowVideoAd(EAdOrigin.eShowTempWorker);
            AnalyticsEvent.Instance.RecordPlot(2, 153);
            AnalyticsEvent.Instance._curBuildStep += 1;
        }
        else
        {
            RoomTipWindow.OpenWindow(TextTranslate.Instance.Get("No Ads"));
        }
    }

    public override void OnFreeClick()
    {
        // The free button goes through the same ad flow as research.
        OnResearchClick();
    }

    public override void SuccessAD()
    {
        base.SuccessAD();
        GameData.Instance.researchNum = GameData.Instance.researchNum + 1;
    }

    public override void Refresh(bool open = false)
    {
        base.Refresh();
        RefreshInfo();
    }

    void RefreshInfo()
    {
        if (_data == null) return;
        OfficeData _newData = (OfficeData)_data;
        float reason = 0f;
        reason = _newData.GetPopIncreaseRate();
        // The rate uses float's default formatting after a literal plus sign.
        _txtReason.text = "+" + reason;

    }

    public override void RefreshBtn()
    {
        if (_data != null && tempMode == 1)
        {
            // Free-button visibility is set only in mode 1 with data. base.RefreshBtn runs
            // afterwards, so anything it sets on this button takes precedence.
            _btnFree.gameObject.SetActive(_data.CanUnlockFurther());//是否可买业务
        }
        base.RefreshBtn();
    }
    #endregion

}
