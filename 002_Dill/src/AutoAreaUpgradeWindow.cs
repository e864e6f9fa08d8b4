/*
 * Shows the upgrade rows and the unlock button for the auto area of the world in
 * AutoAreaMgr.curWorldID. OnPreOpen fetches that area's info, and RefreshList rebinds one reused
 * row per data entry. The list is redrawn on open, after an unlock, on AutoAreaUpgrade messages
 * and, through the base class, on gold changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoAreaUpgradeWindow : BaseUpgradeWindow<AutoAreaUpgradeWindow>
{
	private AutoAreaInfo areaInfo;

	private Button btnUnlock;

	private Text txtUnlockCost;

	protected override void InitCtrl()
	{
		base.InitCtrl();
		managerPanel.Init(ManagerCardType.AutoArea);
		btnUnlock = transform.Find("BtnUnlock").GetComponent<Button>();
		txtUnlockCost = btnUnlock.transform.Find("TxtCost").GetComponent<Text>();
		btnUnlock.onClick.AddListener(OnUnlockClick);
	}

	/// <summary>
	/// Pays the unlock cost once the UnlockAutoArea research is done; the rigs then start.
	/// </summary>
	private void OnUnlockClick()
	{
		areaInfo.Unlock();
		RefreshList();
	}

	protected override void OnPreOpen()
	{
		base.OnPreOpen();
		// areaInfo must be set here, before OnOpen or a message calls RefreshList, which reads it.
		areaInfo = AutoAreaMgr.Instance.GetInfo(AutoAreaMgr.curWorldID);
	}

	protected override void OnOpen()
	{
		RefreshList(true);
	}

	protected override void InitMsg()
	{
		base.InitMsg();
		Send.RegisterMsg(SendType.AutoAreaUpgrade, AutoAreaUpgrade);
	}

	protected override void ClearMsg()
	{
		base.ClearMsg();
		Send.UnregisterMsg(SendType.AutoAreaUpgrade, AutoAreaUpgrade);
	}

	private void AutoAreaUpgrade(object[] objs)
	{
		RefreshList();
	}

	public override void OnCloseClick()
	{
		base.OnCloseClick();
	}

	public override void RefreshList(bool open = false)
	{
		int count = 0;
		foreach (AutoAreaData data in areaInfo.dataDic.Values)
		{
			// Rows are reused by index, so three entries bind rows 0, 1 and 2, and count ends at 3
			// for the list size.
			AutoAreaUpgradeView view = GetView<AutoAreaUpgradeView>(count++);
			view.SetData(data);
			view.Refresh(open);
		}
		SetListRectSize(count);
		// Shown only while the area is locked, and pressable only when CanUnlock holds.
		btnUnlock.gameObject.SetActive(!areaInfo.IsUnlock);
		btnUnlock.interactable = areaInfo.CanUnlock();
		txtUnlockCost.text = areaInfo.UnlockCost.ToString("0.##");
	}
}
