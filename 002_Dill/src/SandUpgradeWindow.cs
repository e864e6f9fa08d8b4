/*
 * Shows the current world's sand upgrade list and guides the tutorial. OnPreOpen picks the world's
 * SandInfo, and OnOpen makes the finger once and fills the list. Upgrade, called on a manual
 * upgrade from a row or from the SandUpgrade message, only sets a flag. The next RefreshList reads
 * and clears that flag and points the finger at the tutorial row's upgrade button. While the
 * finger is shown, the close button does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Upgrade list for sand production. After a manual upgrade it points the tutorial finger at the
/// upgrade button of the row the tutorial names.
/// </summary>
public class SandUpgradeWindow : BaseUpgradeWindow<SandUpgradeWindow>
{
    private Transform tutorialFinger;
    private bool hasUpgrade;
    private SandInfo curSandInfo;

    protected override void InitCtrl()
    {
        base.InitCtrl();
        managerPanel.Init(ManagerCardType.Sand);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        curSandInfo = SandMgr.Instance.GetInfo(SandMgr.curWorldID);
    }

    public override void RefreshList(bool open = false)
    {
        base.RefreshList();

        // Rows are matched to the world's sand data by index; a missing row is made.
        for (int i = 0; i < curSandInfo.dataList.Count; i++)
        {
            SandUpgradeView sandUpgradeView = GetView<SandUpgradeView>(i);
            sandUpgradeView.SetData((SandData)curSandInfo.dataList[i]);
            sandUpgradeView.Refresh(open);
        }
        SetListRectSize(viewList.Count);

        RefreshTutorial();
    }

    private void RefreshTutorial()
    {
        if (!hasUpgrade)
        {
            return;
        }

        // The flag is cleared first, so the finger moves once for each upgrade and not on every
        // later refresh.
        hasUpgrade = false;

        // The row the tutorial names is picked; with none the finger hides, so closing is free.
        SandUpgradeView sandUpgradeView = null;

        foreach (SandUpgradeView item in viewList)
        {
            if (item.data.IsTutorial())
            {
                sandUpgradeView = item;
                break;
            }
        }

        SetTutorialFinger(sandUpgradeView != null ? sandUpgradeView.btnUpgrade.transform : null);
    }


    private void SetTutorialFinger(Transform target)
    {
        if (target != null)
        {
            tutorialFinger.gameObject.SetActive(true);
            // Parenting the finger to the button makes it follow the row, at a fixed local offset
            // of (60, -105).
            tutorialFinger.SetParent(target);
            tutorialFinger.localPosition = new Vector3(60, -105, 0);
        }
        else
        {
            tutorialFinger.gameObject.SetActive(false);
        }
    }

    protected override void OnOpen()
    {
        if (tutorialFinger == null)
        {
            // The finger is made only on the first opening and kept for later ones.
            GameObject go = LoadPrefab("Finger");
            tutorialFinger = go.transform;
            tutorialFinger.SetParent(go.transform.parent);
            tutorialFinger.localScale = Vector3.one;
            tutorialFinger.position = Vector3.up * 10f;
        }

        RefreshList(true);
    }

    protected override void OnPreClose()
    {
        ClearMsg();
    }

    protected override void OnClose()
    {
        if (tutorialFinger != null)
        {
            // Closing hides the finger; it shows again only after the next upgrade.
            tutorialFinger.gameObject.SetActive(false);
        }
    }

    protected override void InitMsg()
    {
        base.InitMsg();

        Send.RegisterMsg(SendType.SandUpgrade, SandUpgrade);
    }

    protected override void ClearMsg()
    {
        base.ClearMsg();

        Send.UnregisterMsg(SendType.SandUpgrade, SandUpgrade);
    }

    private void SandUpgrade(object[] objs)
    {
        // The message counts as a manual upgrade, so the refresh that follows places the finger.
        Upgrade();
        RefreshList();
    }

    public override void OnCloseClick()
    {
        // While the finger is shown, the window stays open until its step is done.
        if (tutorialFinger.gameObject.activeInHierarchy)
        {
            return;
        }

        base.OnCloseClick();
    }

    /// <summary>
    /// 手动升级时会调用
    /// </summary>
    public void Upgrade()
    {
        hasUpgrade = true;
    }
}
