using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// T is the concrete window type, so each subclass gets its own static instance_ field, because
/// statics are per closed generic type. The public fields come from the window's prefab; the tab
/// buttons are its children BtnUpgrade and BtnManager.
/// </summary>
public class BaseUpgradeWindow<T> : BaseWindow where T : BaseWindow
{
	private static T instance_;

	public Button btnClose;

	public Transform viewPrefab;

	/// <summary>
	/// Row views shown in the upgrades tab.
	/// </summary>
	public List<UpgradeView> viewList;

	public Transform upgradesTr;

	public Transform managersTr;

	/// <summary>
	/// Tab currently selected; buttons compare against it to show their state.
	/// </summary>
	public UpgradeBtnType curBtnType;

	public List<UpgradeBtnView> btnList;

	private RectTransform rectUpgrade;

	/// <summary>
	/// Stored position of the upgrade list rect.
	/// </summary>
	private Vector2 upgradePos;

	public ManagerPanel managerPanel;

	private VerticalLayoutGroup layoutGroup;

	private float viewSizeY;

	/// <summary>
	/// Flags whether the list rect size has already been set.
	/// </summary>
	private bool setListRectSize;

	public static T Instance
	{
		get
		{
			return instance_;
		}
	}

	protected override void InitCtrl()
	{
		instance_ = this as T;
		btnClose.onClick.AddListener(OnCloseClick);
		btnList = new List<UpgradeBtnView>();
		foreach (UpgradeBtnType type in Enum.GetValues(typeof(UpgradeBtnType)))
		{
			UpgradeBtnView btn = new UpgradeBtnView();
			btn.go = transform.Find("Btn" + type).gameObject;
			btn.button = btn.go.GetComponent<Button>();
			btn.btnType = type;
			btn.clickAction = OnTypeBtnClick;
			btn.button.onClick.AddListener(btn.OnClick);
			btnList.Add(btn);
		}
		rectUpgrade = upgradesTr.GetComponent<RectTransform>();
		upgradePos = rectUpgrade.anchoredPosition;
		layoutGroup = upgradesTr.GetComponent<VerticalLayoutGroup>();
		viewSizeY = viewPrefab.GetComponent<RectTransform>().sizeDelta.y + layoutGroup.spacing;
		viewList = new List<UpgradeView>();
	}

	protected override void OnPreOpen()
	{
		curBtnType = UpgradeBtnType.Upgrade;
		rectUpgrade.anchoredPosition = upgradePos;
		managerPanel.OnPreOpen();
		RefreshPage();
	}

	protected override void OnOpen()
	{
		RefreshList(true);
	}

	protected override void OnPreClose()
	{
	}

	protected override void OnClose()
	{
	}

	protected override void InitMsg()
	{
		Send.RegisterMsg(SendType.GoldChange, GoldChange);
		managerPanel.InitMsg();
	}

	protected override void ClearMsg()
	{
		Send.UnregisterMsg(SendType.GoldChange, GoldChange);
		managerPanel.ClearMsg();
	}

	/// <summary>
	/// Gold-change message handler; affordability of rows depends on gold.
	/// </summary>
	private void GoldChange(object[] objs)
	{
		RefreshList();
	}

	public virtual void OnCloseClick()
	{
		Close();
	}

	public virtual void OnTypeBtnClick(UpgradeBtnType type)
	{
		curBtnType = type;
		RefreshPage();
	}

	public virtual void RefreshPage()
	{
		upgradesTr.gameObject.SetActive(curBtnType == UpgradeBtnType.Upgrade);
		managersTr.gameObject.SetActive(curBtnType == UpgradeBtnType.Manager);
		foreach (UpgradeBtnView btn in btnList)
			btn.RefreshBtnState(curBtnType);
	}

	/// <summary>
	/// Refreshes the rows made so far; each window makes and binds its rows (GetView) first.
	/// </summary>
	public virtual void RefreshList(bool open = false)
	{
		foreach (UpgradeView view in viewList)
			view.Refresh(open);
	}

	/// <summary>
	/// The row at index: the one made before, or a new copy of viewPrefab under upgradesTr.
	/// </summary>
	protected TView GetView<TView>(int index) where TView : UpgradeView, new()
	{
		if (index < viewList.Count)
			return (TView)viewList[index];
		TView view = new TView();
		GameObject go = Instantiate(viewPrefab, upgradesTr).gameObject;
		// Named by place (Item0, Item1 …), so each row has its own path.
		go.name = viewPrefab.name + index;
		view.Init(go);
		viewList.Add(view);
		return view;
	}

	/// <summary>
	/// Sizes the list rect for count rows, using the stored row height viewSizeY.
	/// </summary>
	public void SetListRectSize(int count)
	{
		// An area's rows are the same in every world, so the size is set once.
		if (setListRectSize)
			return;
		setListRectSize = true;
		rectUpgrade.sizeDelta = new Vector2(rectUpgrade.sizeDelta.x, count * viewSizeY);
	}
}
