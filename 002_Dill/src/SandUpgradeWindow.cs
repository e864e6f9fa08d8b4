using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Upgrade list for sand production. After a manual upgrade it points the tutorial finger at an
/// upgrade button.
/// </summary>
public class SandUpgradeWindow : BaseUpgradeWindow<SandUpgradeWindow>
{
    private Transform tutorialFinger;
    private bool hasUpgrade;
    private SandInfo curSandInfo;

    protected override void InitCtrl()
    {
        base.InitCtrl();
    }

    protected override void OnPreOpen()
    {
    }

    public override void RefreshList(bool open = false)
    {
        base.RefreshList();

        // Items are matched to sandDataList by index, so itemList must not be longer than that
        // list.
        for (int i = 0; i < itemList.Count; i++)
        {
            SandUpgradeView sandUpgradeView = (SandUpgradeView)itemList[i];
            sandUpgradeView.SetData(SandUpgradeManager.Instance.sandDataList[i]);
            sandUpgradeView.Refresh(open);
        }

        RefreshTutorial();
    }

    private void RefreshTutorial()
    {
        // The finger only moves after an upgrade message has set hasUpgrade; the flag is cleared
        // so it moves once per upgrade.
        if (!hasUpgrade)
        {
            return;
        }

        hasUpgrade = false;

        // The first item at level 0 is picked, or the first item if none is at level 0; an empty
        // itemList fails here.
        SandUpgradeView sandUpgradeView = (SandUpgradeView)itemList[0];

        foreach (SandUpgradeView item in itemList)
        {
            if (item.data.level == 0)
            {
                sandUpgradeView = item;
                break;
            }
        }

        SetTutorialFinger(sandUpgradeView.upgradeButton.transform);
    }


    private void SetTutorialFinger(Transform target)
    {
        if (target != null)
        {
            tutorialFinger.gameObject.SetActive(true);
            tutorialFinger.SetParent(target);
            // localPosition is set after SetParent, so the offset is relative to the upgrade
            // button.
            tutorialFinger.localPosition = new Vector3(60, -105, 0);
        }
        else
        {
            tutorialFinger.gameObject.SetActive(false);
        }
    }

    protected override void OnOpen()
    {
        // The finger prefab is loaded once and then reused on each later open.
        if (tutorialFinger == null)
        {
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
            tutorialFinger.gameObject.SetActive(false);
        }
    }

    protected override void InitMsg()
    {
        base.InitMsg();

        Messenger.AddListener(MessengerEvent.SAND_UPGRADE, SandUpgrade);
    }

    protected override void ClearMsg()
    {
        base.ClearMsg();

        Messenger.RemoveListener(MessengerEvent.SAND_UPGRADE, SandUpgrade);
    }

    private void SandUpgrade(object[] objs)
    {
        Upgrade();
    }

    public override void OnCloseClick()
    {
        // Closing is blocked while the finger is visible, so the player has to follow the
        // tutorial.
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
