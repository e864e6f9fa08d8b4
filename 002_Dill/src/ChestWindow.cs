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
    List<ChestRewardData> rewardList;
    bool canClose;

    int lastLv, upgradeLv;
    float expProgress;

    protected override void InitCtrl() {
        btnClose.onClick.AddListener(OnCloseClick);
        viewParent.gameObject.ClearChild();
        viewList = new List<ChestRewardView>();
        // Nine views are built once and reused on every open. Rewards past the ninth have no view
        // to show them.
        for (int i = 0; i < 9; i++) {
            ChestRewardView view = new ChestRewardView(viewParent.InstantiateToTr(viewPrefab));
            view.SetRewardType(ChestRewardType.None, 0);
            viewList.Add(view);
        }

        expProgress = 1;
    }
    protected override void OnPreOpen() {
        // Clearing this lets OnOpen close the window when OpenWindow was not called before
        // opening.
        rewardList = null;
        txtTip.gameObject.PopDown();
        Param.param.MAIN_UI.RefreshMainMenuButtonShowStatus();
    }
    protected override void OnOpen() {
        if (rewardList == null) {
            Close();
        }
    }
    protected override void InitMsg() {
        messageGroup.Add(MessageConstString.UPGRADE_MANAGER, UpgradeMgr);
    }
    protected override void ClearMsg() {
        messageGroup.Remove(MessageConstString.UPGRADE_MANAGER);
    }
    void OnCloseClick() {
        if (canClose) {
            Close();
        }
    }

    void RefreshList() {
        RefChest refChest = GameData.data.currChest;

        for (int i = 0; i < 9; i++) {
            if (i < showCount) {
                // A single reward is centred slightly higher than the grid's first row.
                if (showCount == 1) {
                    viewList[i].go.GetRectTransform().anchoredPosition = new Vector2(0, -10);
                } else {
                    // Rewards go in two columns at x = -125 and 125, with a 200-unit row pitch.
                    // For example, index 3 lands at (125, -220).
                    viewList[i].go.GetRectTransform().anchoredPosition = new Vector2((i % 2 == 0 ? -125 : 125), -20 - (i / 2) * 200);
                    // When the count is odd, the last reward is centred on its own row. With
                    // showCount 5, index 4 sits at (0, -420).
                    if (showCount % 2 == 1 && i == showCount - 1) {
                        viewList[i].go.GetRectTransform().anchoredPosition = new Vector2(0, -20 - (i / 2) * 200);
                    }
                }
                viewList[i].SetRewardType(rewardList[i].chestRewardType, rewardList[i].count);
                switch (rewardList[i].chestRewardType) {
                    case ChestRewardType.ManagerCard:
                        viewList[i].SetMgr(GameData.data.hasManagerCardInfos[rewardList[i].index], rewardList[i].count);
                        break;
                    case ChestRewardType.UnlockManager:
                        viewList[i].SetMgr(GameData.data.hasManagerCardInfos[rewardList[i].index], rewardList[i].count);
                        break;
                }
                viewList[i].go.PopUp();
            } else {
                viewList[i].go.PopDown();
            }
        }

        // The starting level comes from the first entry, so this assumes rewardList is non-empty
        // whenever showCount is above zero.
        lastLv = rewardList[0].lastLv;
        foreach (var v in rewardList) {
            switch (v.chestRewardType) {
                case ChestRewardType.ManagerCard:
                    AddMgrUpdateMessageToQueue(v.index);
                    break;
            }
        }
        upgradeLv = refChest.Lv;

        // Each call advances the bar by only 0.01. When it fills, the level steps up, and the bar
        // restarts from zero only while levels remain below the chest's current level.
        if (refChest.ExpPercent(lastLv) < 1 && expProgress < 1) {
            expProgress += 0.01f;
            if (expProgress >= 1) {
                expProgress = 1;
                lastLv++;
                if (lastLv < upgradeLv) {
                    expProgress = 0;
                }
            }
            imgFill.fillAmount = expProgress;
        }

        txtLv.text = $"等级/Level {refChest.Lv}";
        txtExp.text = $"{refChest.Exp} / {refChest.ChestExp(refChest.Lv)}";
    }
    void RefreshInfo() {
        RefChest refChest = GameData.data.currChest;

        imgChest.sprite = Resources.Load<Sprite>($"Sprite/Chest/Chest{DataConfig.GetChestID(GameData.data.currChest.Lv)}");
    }

    /// <summary>
    /// Each upgrade message is removed from the queue as it is handled. Repeated messages are
    /// folded into one pending UpgradeAnim call 0.1 seconds later.
    /// </summary>
    void UpgradeMgr(int mgrID, double count) {
        currMsgQueue.Dequeue();
        animChest.SetTrigger("Upgrade");

        if (!IsInvoking("UpgradeAnim")) {
            Invoke("UpgradeAnim", 0.1f);
        }
    }
    /// <summary>
    /// The final layout and the Open animation only run once no upgrade messages remain. Until then
    /// the window cannot be closed.
    /// </summary>
    void UpgradeAnim() {
        if (!HasMgrUpgradeMessage()) {
            RefreshList();
            RefreshInfo();
            if (GameData.data.currChest.IsLvChestMaxLv()) {
                tip.gameObject.PopUp();
                txtTip.gameObject.PopUp();
            }
            canClose = true;
            animChest.SetTrigger("Open");
            imgReward.sprite = Resources.Load<Sprite>($"Sprite/MergeGame/Chests/chest_rew_{GameData.data.currChest.regularity.ToString().ToLower()}");
            txtReward.text = $"可获得 {GameData.data.currChest.regularity.ToString().ToLower()} 遗物";
        }
    }

    /// <summary>
    /// A null list gives showCount 0, and OnOpen then closes the window.
    /// </summary>
    public void OpenWindow(RefChest refChest, List<ChestRewardData> list) {
        rewardList = list;
        showCount = list != null ? list.Count : 0;
    }
}
