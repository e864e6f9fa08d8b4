/*
 * Wraps one reward cell made from a prefab and keeps its child images and text. The constructor
 * records the icon frame's starting size. SetRewardType sets a generic icon and count and restores
 * that size. SetMgr replaces these with card art, a rarity frame and a larger size. SetMgr must
 * run after SetRewardType, because SetRewardType resets the frame size and calls gone() on the
 * reward icon, and SetMgr overrides both.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChestRewardView {

    public GameObject go;
    Image imgBG, imgIconBG, imgIcon;
    Image imgRewardIcon;
    Text txtReward;

    ChestRewardType rewardType;
    Vector2 iconBGSize;

    /// <summary>
    /// Binds the cell's children: the cell's own image is the background.
    /// </summary>
    public ChestRewardView(GameObject _go) {
        go = _go;
        imgBG = go.GetComponent<Image>();
        imgIconBG = go.transform.Find("ImgIconBG").GetComponent<Image>();
        // Read before any SetMgr call can enlarge the frame, so this holds the prefab's own size
        // for later restores.
        iconBGSize = imgIconBG.GetRectTransform().sizeDelta;
        imgIcon = go.transform.Find("ImgIcon").GetComponent<Image>();
        imgRewardIcon = go.transform.Find("ImgRewardIcon").GetComponent<Image>();
        txtReward = go.transform.Find("TxtReward").GetComponent<Text>();
    }

    public void ClearData() {
        go.PopDown();
    }
    public void SetMgr(ManagerCardInfo cardInfo, double count) {
        imgRewardIcon.go();
        imgIconBG.go();
        imgIcon.go();

        imgBG.sprite = Resources.Load<Sprite>($"Sprite/ChestWindow/chest_cell_card");
        // The frame sprite name ends with the lowercased name of the card's rarity enum value.
        imgIconBG.sprite = Resources.Load<Sprite>($"Sprite/ChestWindow/cellbg_{cardInfo.refCard.Rarity.ToString().ToLower()}");
        imgIcon.sprite = Resources.Load<Sprite>($"Sprite/Manager/Item/card_look_mid_{cardInfo.refCard.Index}");
        // Card art takes a larger background; SetRewardType gives a reused view its own size back.
        imgIconBG.GetRectTransform().sizeDelta = new Vector2(190, 210);
        imgRewardIcon.sprite = Resources.Load<Sprite>("Sprite/ChestWindow/icon_chest_star");
        // "F0" rounds to a whole number, so a count of 2.6 shows as "X3".
        txtReward.text = $"X{count.ToString("F0")}";
    }
    public void SetRewardType(ChestRewardType _type, double count) {
        rewardType = _type;
        Debug.Log(rewardType);
        go.PopUp();

        // The icon is looked up by the enum value's name.
        imgIcon.sprite = ResourceManager.Instance.GetSprite($"{rewardType.ToString()}");
        imgRewardIcon.gone();
        imgIconBG.GetRectTransform().sizeDelta = iconBGSize;
        // Types other than these two keep whatever text the view showed last.
        switch (rewardType) {
            case ChestRewardType.Cash:
                txtReward.text = $"X{count.ToString("F0")}";
                break;
            case ChestRewardType.Manager:
                txtReward.text = $"X{count.ToString("F0")}";
                break;
        }
    }
}
