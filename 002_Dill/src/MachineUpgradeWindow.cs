using UnityEngine;

/// <summary>
/// Passes itself as the base's type argument, so members the base types by that parameter resolve
/// to this window and not to another upgrade window.
/// </summary>
public class MachineUpgradeWindow : BaseUpgradeWindow<MachineUpgradeWindow> {
	// Fields
	private UnityEngine.Transform tutorialFinger; // 0x5C
	/// <summary>
	/// A bool field with no initializer, so it starts false on every new instance.
	/// </summary>
	private bool hasUpgrade; // 0x60
	/// <summary>
	/// Reference field that stays null until assigned, so reads made before a machine is set must
	/// allow for null.
	/// </summary>
	private MachineInfo curMachineInfo; // 0x64
	
	// Methods

	// RVA: 0x7362B8 Offset: 0x7362B8 VA: 0x7362B8 Slot: 4
	protected override void InitCtrl() {
		base.InitCtrl();
		tutorialFinger = LoadPrefab("Finger").transform;
		managerPanel.Init(ManagerCardType.Machine);
	}

	// RVA: 0x7366B4 Offset: 0x7366B4 VA: 0x7366B4 Slot: 6
	protected override void OnPreOpen() {
		base.OnPreOpen();
		curMachineInfo = MachineMgr.Instance.GetInfo(MachineMgr.curWorldID);
		SetTutorialFinger(null);
	}

	// RVA: 0x736850 Offset: 0x736850 VA: 0x736850 Slot: 7
	protected override void OnOpen() {
		base.OnOpen();
		RefreshTutorial();
	}

	// RVA: 0x736A90 Offset: 0x736A90 VA: 0x736A90 Slot: 8
	protected override void OnPreClose() {
		base.OnPreClose();
	}

	// RVA: 0x736AE8 Offset: 0x736AE8 VA: 0x736AE8 Slot: 9
	protected override void OnClose() {
		base.OnClose();
		SetTutorialFinger(null);
	}

	// RVA: 0x736BC0 Offset: 0x736BC0 VA: 0x736BC0 Slot: 10
	protected override void InitMsg() {
		base.InitMsg();
		Send.RegisterMsg(SendType.MachineUpgrade, MachineUpgrade);
	}

	// RVA: 0x736C80 Offset: 0x736C80 VA: 0x736C80 Slot: 11
	protected override void ClearMsg() {
		base.ClearMsg();
		Send.UnregisterMsg(SendType.MachineUpgrade, MachineUpgrade);
	}

	// RVA: 0x736D40 Offset: 0x736D40 VA: 0x736D40
	private void MachineUpgrade(object[] objs) {
		RefreshList(false);
	}

	// RVA: 0x736D54 Offset: 0x736D54 VA: 0x736D54 Slot: 14
	public override void OnCloseClick() {
		// Closing waits while the finger shows, as in the sand window.
		if (tutorialFinger.gameObject.activeSelf)
			return;
		base.OnCloseClick();
	}

	// RVA: 0x736E44 Offset: 0x736E44 VA: 0x736E44 Slot: 17
	public override void RefreshList(bool open = false) {
		int count = 0;
		foreach (MachineData data in curMachineInfo.dataDic.Values)
		{
			MachineUpgradeView view = GetView<MachineUpgradeView>(count++);
			view.SetData(data);
			view.Refresh(open);
		}
		SetListRectSize(count);
		RefreshTutorial();
	}

	// RVA: 0x7368B0 Offset: 0x7368B0 VA: 0x7368B0
	private void RefreshTutorial() {
		// After a manual upgrade the finger points at the row the tutorial names, if any.
		if (!hasUpgrade)
			return;
		hasUpgrade = false;
		Transform target = null;
		foreach (MachineUpgradeView view in viewList)
		{
			if (view.data.IsTutorial())
			{
				target = view.btnUpgrade.transform;
				break;
			}
		}
		SetTutorialFinger(target);
	}

	// RVA: 0x73730C Offset: 0x73730C VA: 0x73730C
	private void SetTutorialFinger(UnityEngine.Transform target) {
		if (target != null)
		{
			tutorialFinger.gameObject.SetActive(true);
			tutorialFinger.SetParent(target);
			tutorialFinger.localPosition = new Vector3(60, -105, 0);
		}
		else
		{
			tutorialFinger.gameObject.SetActive(false);
		}
	}

	// RVA: 0x735E44 Offset: 0x735E44 VA: 0x735E44
	public void Upgrade() {
		hasUpgrade = true;
	}

}
