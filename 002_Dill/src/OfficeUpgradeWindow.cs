using UnityEngine;
using UnityEngine.UI;

public class OfficeUpgradeWindow : BaseUpgradeWindow<OfficeUpgradeWindow>
{
    private Transform tutorialFinger;
    private bool hasUpgrade;
    private OfficeInfo curOfficeInfo;
    #region override BaseWindow Method

    protected override void InitCtrl()
    {
        base.InitCtrl();
        tutorialFinger = transform.Find("fingerParent");
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        curOfficeInfo = GameData.Instance.GetCurOfficeInfo();
        for (int i = 0; i < _upgradeList.Count; i++)
        {
            // Rows are stacked 200 units apart from the top, so row 0 sits at y 360 and row 2 at y
            // -40.
            _upgradeList[i].rect.localPosition = new Vector3(0f, 360f - (200f * i), 0f);
        }
        Transform content = transform.Find("ui/Mask/Content");
        RectTransform rect = content.transform.GetComponent<RectTransform>();
        // Three rows fit without scrolling. Each extra row adds 200, plus a 10 margin, so 5 rows
        // give 410. With fewer than two rows the value would be negative, so it is clamped to 0.
        rect.sizeDelta = new Vector2(rect.sizeDelta.x, Mathf.Max((_upgradeList.Count - 3) * 200 + 10, 0f));
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshTutorial();

        // These listeners are added on every open and removed in OnPreClose, so repeated opens
        // never register a handler twice.
        Messenger.AddListener(CSGEvent.PlayOfficeUpgrade, PlayOfficeUpgrade);
        Messenger.AddListener(CSGEvent.FinishUpgradeOffice, FinishUpgradeOffice);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Messenger.RemoveListener(CSGEvent.PlayOfficeUpgrade, PlayOfficeUpgrade);
        Messenger.RemoveListener(CSGEvent.FinishUpgradeOffice, FinishUpgradeOffice);
    }

    protected override void OnClose()
    {
        DoWindowClose();
    }

    protected override void InitMsg()
    {
        CSGMessenger.AddListener(CSGEvent.RefreshOfficeUpgradeList, OfficeUpgrade);
    }

    protected override void ClearMsg()
    {
        CSGMessenger.RemoveListener(CSGEvent.RefreshOfficeUpgradeList, OfficeUpgrade);
    }
    #endregion

    private void OfficeUpgrade(object[] objs)
    {
        RefreshList();
    }

    public override void OnCloseClick()
    {
        //基类方法
        base.OnCloseClick();

        // The close itself has already run in the base class. The click is only reported when both
        // the SDK manager and its event object exist.
        if (SDKManager.GetInstance() == null || SDKManager.GetInstance().sdkEvent == null) return;
        SDKManager.GetInstance().sdkEvent.OnFunClick("closeOfficeWindow", "");
    }

    public override void RefreshList(bool open = false)
    {
        if (_upgradeList == null) return;
        for (int i = 0; i < _upgradeList.Count; i++)
        {
            ((OfficeUpgradeView)_upgradeList[i]).Refresh(open);
        }
        // The tutorial pointer is re-evaluated only on an opening refresh, not on event-driven
        // ones.
        if (open) RefreshTutorial();
    }

    void RefreshTutorial()
    {
        // The pointer appears only at plot 115, build step 1, and targets the first row's free
        // button. This assumes the list has at least one row.
        if (AnalyticsEvent.Instance != null && AnalyticsEvent.Instance._curPlotIndex == 115 && AnalyticsEvent.Instance._curBuildStep == 1)
        {
            OfficeUpgradeView curOfficeUpgradeView = (OfficeUpgradeView)_upgradeList[0];
            SetTutorialFinger(curOfficeUpgradeView._btnFree.transform);
        }
        else
        {
            HideRectTransform(tutorialFinger);
        }
    }

    void SetTutorialFinger(Transform target)
    {
        // The pointer is hidden when the target is missing or inactive, so it never points at a
        // button that isn't shown.
        if (target && target.gameObject.activeSelf)
        {
            Vector2 pos = UtilTools.CalculateRectTransformPos(transform, target);
            // Only y follows the target. x and z keep the pointer's own layout values.
            tutorialFinger.localPosition = new Vector3(tutorialFinger.localPosition.x, pos.y, tutorialFinger.localPosition.z);
            ShowRectTransform(tutorialFinger);
        }
        else
        {
            HideRectTransform(tutorialFinger);
        }
    }

    public void Upgrade()
    {
        int index = 0;
        for (int i = 0; i < _upgradeList.Count; i++)
        {
            OfficeUpgradeView view = (OfficeUpgradeView)_upgradeList[i];
            // The scan stops at the first row in mode 1 that has no data, or that is level 0, can
            // be unlocked and isn't locking.
            if (view.tempMode == 1 && (view._data == null || (view._data != null && view._data.GetLevel() == 0 && view._data.canUnlock && !view._data.IsLocking())))
            {
                index = i;
                return;
            }
        }
    }
}
