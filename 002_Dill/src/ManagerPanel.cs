using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// OnPreOpen, InitMsg and ClearMsg are not Unity messages, so the owner has to call each of them
/// itself.
/// </summary>
public class ManagerPanel : MonoBehaviour {
	// Fields
	public ManagerCardType type; // 0xC
	public ManagerCardGroup mgrCardGroup; // 0x10
	private Transform viewPrefab; // 0x14
	/// <summary>
	/// ManagerPanelView is not marked Serializable, so Unity never serializes this public list. Its
	/// entries have to be added at runtime.
	/// </summary>
	public List<ManagerPanelView> viewList; // 0x18
	private Transform ExtraMgrTr; // 0x1C
	private Button btnExtraMgr; // 0x20
	private Image imgExtraBtn; // 0x24
	private Shadow shadowExtraBtn; // 0x28
	private Text txtCost; // 0x2C
	private bool canUnlock; // 0x30
	
	// Methods

	// RVA: 0x73640C Offset: 0x73640C VA: 0x73640C
	public void Init(ManagerCardType _type) {
		type = _type;
		viewPrefab = transform.Find("View");
		ExtraMgrTr = transform.Find("ExtraMgr");
		btnExtraMgr = ExtraMgrTr.Find("BtnExtra").GetComponent<Button>();
		imgExtraBtn = btnExtraMgr.GetComponent<Image>();
		shadowExtraBtn = btnExtraMgr.GetComponent<Shadow>();
		txtCost = btnExtraMgr.transform.Find("TxtCost").GetComponent<Text>();
		btnExtraMgr.onClick.AddListener(OnExtraClick);
		viewList = new List<ManagerPanelView>();
	}

	// RVA: 0x73D1CC Offset: 0x73D1CC VA: 0x73D1CC
	public void Clear() {
		
	}

	// RVA: 0x73D1D0 Offset: 0x73D1D0 VA: 0x73D1D0
	public void SetType(ManagerCardType _type, bool open = true) {
		type = _type;
		if (open)
			OnPreOpen();
	}

	// RVA: 0x73D1E0 Offset: 0x73D1E0 VA: 0x73D1E0
	public void OnPreOpen() {
		mgrCardGroup = ManagerCardMgr.Instance.GetGroup(type);
		Refresh();
	}

	// RVA: 0x73D98C Offset: 0x73D98C VA: 0x73D98C
	public void InitMsg() {
		Send.RegisterMsg(SendType.MgrCardAssignChange, MgrCardAssignChange);
	}

	// RVA: 0x73DAAC Offset: 0x73DAAC VA: 0x73DAAC
	public void ClearMsg() {
		Send.UnregisterMsg(SendType.MgrCardAssignChange, MgrCardAssignChange);
	}

	// RVA: 0x73DBCC Offset: 0x73DBCC VA: 0x73DBCC
	private void MgrCardAssignChange(object[] objs) {
		
	}

	// RVA: 0x73DBD0 Offset: 0x73DBD0 VA: 0x73DBD0
	private void OnExtraClick() {
		if (!canUnlock)
			return;
		CurrencyMgr.Instance.AddCoin(-mgrCardGroup.GetPosCost());
		mgrCardGroup.AddPos();
		Refresh();
	}

	// RVA: 0x73D2B0 Offset: 0x73D2B0 VA: 0x73D2B0
	private void Refresh() {
		// One view a slot, made from viewPrefab the first time (Slot0, Slot1 …), then the buy button.
		for (int i = 0; i < mgrCardGroup.mgrPosList.Count; i++) {
			if (i >= viewList.Count) {
				Transform tr = Instantiate(viewPrefab, transform);
				tr.name = "Slot" + i;
				viewList.Add(new ManagerPanelView(tr.gameObject));
			}
			viewList[i].go.SetActive(true);
			viewList[i].SetPosInfo(mgrCardGroup.mgrPosList[i]);
		}
		for (int i = mgrCardGroup.mgrPosList.Count; i < viewList.Count; i++)
			viewList[i].ClearData();
		ExtraMgrTr.gameObject.SetActive(!mgrCardGroup.IsMaxPos());
		ExtraMgrTr.SetAsLastSibling();
		canUnlock = mgrCardGroup.CanAddPos();
		btnExtraMgr.interactable = canUnlock;
		txtCost.text = mgrCardGroup.GetPosCost().ToString("F0");
	}

	// RVA: 0x73D8D0 Offset: 0x73D8D0 VA: 0x73D8D0
	private void RefreshMgr() {
		foreach (ManagerPanelView view in viewList)
			view.RefreshMgr();
	}

}
