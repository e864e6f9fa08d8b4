using UnityEngine;
using UnityEngine.UI;

public class ChestRewardView {

    public GameObject go;
    Image imgBG, imgIconBG, imgIcon;
    Image imgRewardIcon;
    Text txtReward;

    ChestRewardType rewardType;

    public void ClearData() {
        go.PopDown();
        rewardType = ChestRewardType.None;
    }
    /// <summary>
    /// This runs after SetRewardType, which hid the star icon, so the icons are shown again here
    /// and the card sprites replace the type sprite.
    /// </summary>
    public void SetMgr(ManagerCardInfo cardInfo, double count) {
        imgRewardIcon.go();
        imgIconBG.go();
        imgIcon.go();

        imgBG.sprite = Resources.Load<Sprite>($"Sprite/ChestWindow/chest_cell_card");
        imgIconBG.sprite = Resources.Load<Sprite>($"Sprite/ChestWindow/cellbg_{cardInfo.item.rarityType.ToString().ToLower()}");
        imgIcon.sprite = Resources.Load<Sprite>($"Sprite/Manager/Item/card_look_mid_{cardInfo.id}");
        // Card art takes a larger background, and this size stays on the reused view afterwards.
        imgIconBG.GetRectTransform().sizeDelta = new Vector2(190, 210);
        imgRewardIcon.sprite = Resources.Load<Sprite>("Sprite/ChestWindow/icon_chest_star");
        txtReward.text = $"X{count.ToString("F0")}";
    }
    /// <summary>
    /// None hides the cell and its icons and returns before any sprite or text is set.
    /// </summary>
    public void SetRewardType(ChestRewardType _type, double count) {
        rewardType = _type;
        Debug.Log(rewardType);
        if (rewardType != ChestRewardType.None) {
            go.PopUp();
        } else {
            go.PopDown();
            imgRewardIcon.gone();
            imgIconBG.gone();
            imgIcon.gone();
            return;
        }

        // The sprite is looked up by the enum name, so the atlas must hold a sprite named after
        // each reward type.
        imgIcon.sprite = SpriteAtlasManager.GetChestSprite($"{rewardType.ToString()}");
        imgRewardIcon.gone();
        switch (rewardType) {
            case ChestRewardType.GoldCoin:
                txtReward.text = $"X{count.ToString("F0")}";
                break;
            case ChestRewardType.ManagerMaterial:
                txtReward.text = $"X{count.ToString("F0")}";
                break;
            case ChestRewardType.UnlockManager:
                // This shows a fixed amount no matter what count is passed.
                txtReward.text = $"X5";
                break;
            case ChestRewardType.Diamond:
                txtReward.text = $"X{count.ToString("F0")}";
                break;
            case ChestRewardType.ResearchPoint:
                txtReward.text = $"X{count.ToString("F0")}";
                break;
        }
    }
}
