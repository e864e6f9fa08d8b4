/*
 * Lists the office upgrade rows of the current world. OnPreOpen reads that world's OfficeInfo,
 * stacks the views 200 units apart and sizes the scroll content. RefreshList binds each data entry
 * to the view at the same index and refreshes it, and an OfficeUpgrade message runs RefreshList
 * again. A tutorial pointer is placed beside the free button of the row whose data reports
 * IsTutorial; otherwise it is hidden.
 */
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
        managerPanel.Init(ManagerCardType.Office);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // RefreshList returns at once until this is set.
        curOfficeInfo = OfficeMgr.Instance.GetInfo(OfficeMgr.curWorldID);
        for (int i = 0; i < viewList.Count; i++)
        {
            // Row 0 sits at y 360, row 1 at 160 and row 2 at -40.
            viewList[i].go.transform.localPosition = new Vector3(0f, 360f - (200f * i), 0f);
        }
        Transform content = transform.Find("ui/Mask/Content");
        RectTransform rect = content.transform.GetComponent<RectTransform>();
        // Only rows beyond three add height: 5 rows give 2*200+10 = 410, while 2 rows give -190,
        // which is clamped to 0.
        rect.sizeDelta = new Vector2(rect.sizeDelta.x, Mathf.Max((viewList.Count - 3) * 200 + 10, 0f));
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshTutorial();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
    }

    protected override void OnClose()
    {
        DoWindowClose();
    }

    protected override void InitMsg()
    {
        base.InitMsg();
        // Registered here and removed in ClearMsg, so the handler stops once the window clears its
        // messages.
        Send.RegisterMsg(SendType.OfficeUpgrade, OfficeUpgrade);
    }

    protected override void ClearMsg()
    {
        base.ClearMsg();
        Send.UnregisterMsg(SendType.OfficeUpgrade, OfficeUpgrade);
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
    }

    public override void RefreshList(bool open = false)
    {
        if (curOfficeInfo == null) return;
        for (int i = 0; i < curOfficeInfo.dataList.Count; i++)
        {
            OfficeUpgradeView view = GetView<OfficeUpgradeView>(i);
            view.SetData((OfficeData)curOfficeInfo.dataList[i]);
            view.Refresh(open);
        }
        SetListRectSize(viewList.Count);
        // The pointer is placed again only when the list is refreshed on opening.
        if (open) RefreshTutorial();
    }

    void RefreshTutorial()
    {
        // The pointer targets the free button of the row the tutorial names, if any.
        OfficeUpgradeView curOfficeUpgradeView = null;
        foreach (OfficeUpgradeView view in viewList)
        {
            if (view.data.IsTutorial())
            {
                curOfficeUpgradeView = view;
                break;
            }
        }
        if (curOfficeUpgradeView != null)
        {
            SetTutorialFinger(curOfficeUpgradeView.btnFree.transform);
        }
        else
        {
            tutorialFinger.gameObject.SetActive(false);
        }
    }

    void SetTutorialFinger(Transform target)
    {
        // A missing or inactive target hides the pointer.
        if (target && target.gameObject.activeSelf)
        {
            Vector2 pos = target.position - transform.position;
            // Only the height follows the button; the pointer keeps its own x and z.
            tutorialFinger.localPosition = new Vector3(tutorialFinger.localPosition.x, pos.y, tutorialFinger.localPosition.z);
            tutorialFinger.gameObject.SetActive(true);
        }
        else
        {
            tutorialFinger.gameObject.SetActive(false);
        }
    }

    public void Upgrade()
    {
        // Called from OfficeUpgradeView.OnUpgradeClick to record that an upgrade was made.
        hasUpgrade = true;
    }
}
