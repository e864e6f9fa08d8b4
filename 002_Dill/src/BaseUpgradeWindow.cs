using System.Collections.Generic;
using Common;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// T is the concrete window type, so each subclass gets its own static instance_ field, because
/// statics are per closed generic type.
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
			return null;
		}
	}

	protected override void InitCtrl()
	{
	}

	protected override void OnPreOpen()
	{
	}

	protected override void OnOpen()
	{
	}

	protected override void OnPreClose()
	{
	}

	protected override void OnClose()
	{
	}

	protected override void InitMsg()
	{
	}

	protected override void ClearMsg()
	{
	}

	/// <summary>
	/// Gold-change message handler; affordability of rows depends on gold.
	/// </summary>
	private void GoldChange(object[] objs)
	{
	}

	public virtual void OnCloseClick()
	{
	}

	public virtual void OnTypeBtnClick(UpgradeBtnType type)
	{
	}

	public virtual void RefreshPage()
	{
	}

	public virtual void RefreshList(bool open = false)
	{
	}

	/// <summary>
	/// Sizes the list rect for count rows, using the stored row height viewSizeY.
	/// </summary>
	public void SetListRectSize(int count)
	{
	}
}
