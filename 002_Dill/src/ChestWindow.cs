/*
 * Shows a chest-opening popup with up to nine pooled reward cells. The opener passes the chest and
 * the reward list as args 2 and 3. OnPreOpen stores them through OpenWindow, and OnOpen closes at
 * once if no list arrived. Otherwise it fires the chest's Upgrade trigger and schedules
 * UpgradeAnim. UpgradeAnim lays out the cells, sets the chest sprite, allows closing and fires
 * Open, so the close button does nothing until then.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ChestWindow : BaseWindowWrapper<ChestWindow> {

    [SerializeField] Button btnClose;
    [SerializeField] Transform viewParent, viewPrefab;
    List<ChestRewardView> viewList;

    [SerializeField] Transform infoTr;
    [SerializeField] Image imgBG, imgIconBG, imgIcon;
    [SerializeField] Text txtName;

    [SerializeField] Transform trLv, slider;
    [SerializeField] Image imgFill;
    [SerializeField] Text txtLv, txtExp;

    [SerializeField] Image imgReward;
    [SerializeField] Text txtReward;

    [SerializeField] Image imgChest;
    [SerializeField] Transform tip;
    [SerializeField] Text txtTip;
    [SerializeField] Animator animChest;

    int showCount;
    RefChest curChest;
    List<ChestRewardData> rewardList;
    bool canClose;

    int lastLv, upgradeLv;
    float expProgress;

    protected override void InitCtrl() {
        btnClose.onClick.AddListener(OnCloseClick);
        viewParent.gameObject.ClearChild();
        viewList = new List<ChestRewardView>();
        // The pool is built once at exactly nine cells, and RefreshList walks only these nine, so
        // any reward past the ninth is not displayed.
        for (int i = 0; i < 9; i++) {
            ChestRewardView view = new ChestRewardView(viewParent.InstantiateToTr(viewPrefab));
            view.ClearData();
            viewList.Add(view);
        }

        expProgress = 1;
    }
    protected override void OnPreOpen() {
        // Clearing this lets OnOpen close the window when the opener passed no chest and
        // rewards (Open's args after path and layer).
        rewardList = null;
        canClose = false;
        txtTip.gameObject.PopDown();
        // With only three args the list stays null and OnOpen closes the window.
        if (mArgs.Length > 3) {
            OpenWindow((RefChest)mArgs[2], (List<ChestRewardData>)mArgs[3]);
        }
    }
    protected override void OnOpen() {
        if (rewardList == null) {
            Close();
        } else {
            UpgradeMgr(0, 0);
        }
    }
    void OnCloseClick() {
        if (canClose) {
            Close();
        }
    }

    void RefreshList() {
        for (int i = 0; i < 9; i++) {
            if (i < showCount) {
                // A lone reward sits centred at (0, -10).
                if (showCount == 1) {
                    viewList[i].go.GetRectTransform().anchoredPosition = new Vector2(0, -10);
                } else {
                    // Two columns sit at x = ±125, with rows 200 apart starting at y = -20. For
                    // example, i = 3 lands at (125, -220).
                    viewList[i].go.GetRectTransform().anchoredPosition = new Vector2((i % 2 == 0 ? -125 : 125), -20 - (i / 2) * 200);
                    // With an odd count the last cell is centred on its row. For example, with
                    // five rewards, i = 4 goes to (0, -420).
                    if (showCount % 2 == 1 && i == showCount - 1) {
                        viewList[i].go.GetRectTransform().anchoredPosition = new Vector2(0, -20 - (i / 2) * 200);
                    }
                }
                // Every cell gets the generic setup first, so a reused cell loses any card layout
                // from an earlier opening before SetMgr reapplies it.
                viewList[i].SetRewardType(rewardList[i].rewardType, rewardList[i].rewardCount);
                switch (rewardList[i].rewardType) {
                    case ChestRewardType.Manager:
                        // For manager rewards, rewardID selects the card info.
                        viewList[i].SetMgr(ManagerCardMgr.Instance.GetCardInfo(rewardList[i].rewardID), rewardList[i].rewardCount);
                        break;
                }
                viewList[i].go.PopUp();
            } else {
                viewList[i].go.PopDown();
            }
        }
    }
    void RefreshInfo() {
        RefChest refChest = curChest;

        imgChest.sprite = Resources.Load<Sprite>($"Sprite/Chest/{refChest.IconStr}");
    }

    /// <summary>
    /// Repeated calls are folded into one pending UpgradeAnim call 0.1 seconds later.
    /// </summary>
    void UpgradeMgr(int mgrID, double count) {
        animChest.SetTrigger("Upgrade");

        // Invoke and IsInvoking find the method by its string name, so renaming UpgradeAnim
        // without changing these strings stops the call.
        if (!IsInvoking("UpgradeAnim")) {
            Invoke("UpgradeAnim", 0.1f);
        }
    }
    /// <summary>
    /// The final layout and the Open animation. Until then the window cannot be closed.
    /// </summary>
    void UpgradeAnim() {
        RefreshList();
        RefreshInfo();
        canClose = true;
        animChest.SetTrigger("Open");
    }

    public void OpenWindow(RefChest refChest, List<ChestRewardData> list) {
        curChest = refChest;
        rewardList = list;
        // A null list counts as zero rewards, and RefreshList then applies PopDown to every cell.
        showCount = list != null ? list.Count : 0;
    }
}
