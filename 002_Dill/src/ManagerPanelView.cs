using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plain class, not a component. It outlives go if that object is destroyed, and Unity never calls
/// its methods by itself.
/// </summary>
public class ManagerPanelView {
	// Fields
	public GameObject go; // 0x8
	private Image imgBG; // 0xC
	private Image imgIconBG; // 0x10
	private Image imgIcon; // 0x14
	private Image imgTip; // 0x18
	private Transform SkillsTr; // 0x1C
	private Transform AddMgrTr; // 0x20
	private Transform Slider; // 0x24
	private Image imgFill; // 0x28
	private Text txtLv; // 0x2C
	private Text txtPiece; // 0x30
	private Button button; // 0x34
	private List<Image> skillList; // 0x38
	private ManagerPosInfo posInfo; // 0x3C
	private ManagerCardInfo cardInfo; // 0x40
	
	// Methods

	/// <summary>
	/// Binds the slot object's children; its button calls OnClick.
	/// </summary>
	public ManagerPanelView(GameObject _go) {
		go = _go;
		imgBG = go.GetComponent<Image>();
		imgIconBG = go.transform.Find("ImgIconBG").GetComponent<Image>();
		imgIcon = go.transform.Find("ImgIconBG/ImgIcon").GetComponent<Image>();
		imgTip = go.transform.Find("ImgTip").GetComponent<Image>();
		SkillsTr = go.transform.Find("Skills");
		AddMgrTr = go.transform.Find("AddMgr");
		Slider = go.transform.Find("Slider");
		imgFill = Slider.Find("ImgFill").GetComponent<Image>();
		txtLv = go.transform.Find("TxtLv").GetComponent<Text>();
		txtPiece = Slider.Find("TxtPiece").GetComponent<Text>();
		button = go.GetComponent<Button>();
		skillList = new List<Image>(SkillsTr.GetComponentsInChildren<Image>(true));
		button.onClick.AddListener(OnClick);
	}

	// RVA: 0x73E740 Offset: 0x73E740 VA: 0x73E740
	public void SetPosInfo(ManagerPosInfo _posInfo) {
		posInfo = _posInfo;
		RefreshMgr();
	}

	// RVA: 0x73E77C Offset: 0x73E77C VA: 0x73E77C
	public void RefreshMgr() {
		cardInfo = ManagerCardMgr.Instance.GetCardInfo(posInfo.AssignMgrCardID);
		bool hasCard = cardInfo != null;
		AddMgrTr.gameObject.SetActive(!hasCard);
		imgIconBG.gameObject.SetActive(hasCard);
		SkillsTr.gameObject.SetActive(hasCard);
		Slider.gameObject.SetActive(hasCard);
		txtLv.gameObject.SetActive(hasCard);
		imgTip.gameObject.SetActive(hasCard && cardInfo.CanUpgrade());
		if (!hasCard)
			return;
		imgBG.sprite = ResourceManager.Instance.GetSprite(ManagerCardMgr.GetRarityBG(cardInfo.refCard.Rarity));
		imgIcon.sprite = ResourceManager.Instance.GetSprite(cardInfo.refCard.IconStr);
		for (int i = 0; i < skillList.Count; i++) {
			skillList[i].gameObject.SetActive(i < cardInfo.skillList.Count);
			if (i < cardInfo.skillList.Count)
				skillList[i].sprite = ResourceManager.Instance.GetSprite(cardInfo.skillList[i].IconStr);
		}
		txtLv.text = cardInfo.refCard.Name + " Lv " + cardInfo.Lv;
		imgFill.fillAmount = cardInfo.GetPieceProgress();
		txtPiece.text = cardInfo.IsMax() ? "MAX" : cardInfo.Piece + "/" + cardInfo.nextRefLv.Exp;
	}

	// RVA: 0x73EF6C Offset: 0x73EF6C VA: 0x73EF6C
	public void ClearData() {
		posInfo = null;
		cardInfo = null;
		go.SetActive(false);
	}

	/// <summary>
	/// The card window of the game is not in the sources, so the slot acts itself: an empty slot
	/// takes the first owned free card of its type, a card with enough pieces levels up, and any
	/// other card leaves the slot.
	/// </summary>
	// RVA: 0x73F060 Offset: 0x73F060 VA: 0x73F060
	public void OnClick() {
		if (cardInfo == null) {
			foreach (ManagerCardInfo card in ManagerCardMgr.Instance.CanUseCardList()) {
				if (card.refCard.ManagerCardType == posInfo.type) {
					ManagerCardMgr.Instance.Assign(card.refCard.Index, posInfo.index);
					break;
				}
			}
		} else if (cardInfo.CanUpgrade()) {
			cardInfo.Upgrade();
		} else {
			ManagerCardMgr.Instance.Assign(cardInfo.refCard.Index, -1);
		}
		RefreshMgr();
	}

}
