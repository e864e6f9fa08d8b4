/// <summary>
/// Per-machine upgrade entry. Its public data field can also be assigned directly, which skips
/// whatever SetData does.
/// </summary>
public class MachineUpgradeView : UpgradeView {
	// Fields
	public MachineData data; // 0x54
	
	// Methods

	// RVA: 0x735384 Offset: 0x735384 VA: 0x735384 Slot: 4
	public override void Init(UnityEngine.GameObject _go) {
		base.Init(_go);
	}

	// RVA: 0x73538C Offset: 0x73538C VA: 0x73538C
	public void SetData(MachineData _data) {
		data = _data;
		RefreshInfo();
	}

	// RVA: 0x735B64 Offset: 0x735B64 VA: 0x735B64 Slot: 5
	public override void ClearData() {
		base.ClearData();
		data = null;
	}

	// RVA: 0x735B90 Offset: 0x735B90 VA: 0x735B90 Slot: 6
	public override void OnUpgradeClick() {
		if (!data.CanUpgrade())
			return;
		MachineUpgradeWindow.Instance.Upgrade();
		curUpgradeCount++;
		data.LvUp();
	}

	// RVA: 0x735E50 Offset: 0x735E50 VA: 0x735E50 Slot: 8
	public override void OnResearchClick() {
		UIManager.Instance.Open(Path.ResearchWindow, LayerEnum.WindowLayer, ResearchMgr.Instance.GetLockInfoWithSkill(data.worldID, ResearchArea.Factory, data.GetLimitType()));
	}

	// RVA: 0x735FB4 Offset: 0x735FB4 VA: 0x735FB4 Slot: 7
	public override void OnFreeClick() {
		// Nothing: the free button stays hidden, as nothing sets freeUpgrade, so no ad is asked for.
	}

	// RVA: 0x735FC8 Offset: 0x735FC8 VA: 0x735FC8 Slot: 9
	public override void SuccessAD() {
		data.LvUp(true);
	}

	// RVA: 0x736004 Offset: 0x736004 VA: 0x736004 Slot: 10
	public override void Refresh(bool open = false) {
		base.Refresh(open);
		RefreshInfo();
		RefreshBtn();
	}

	// RVA: 0x73559C Offset: 0x73559C VA: 0x73559C
	private void RefreshInfo() {
		lv = data.Lv;
		max = data.maxLv;
		isMax = data.IsMax();
		cost = data.GetCost();
		canUpgrade = data.CanUpgrade();
		needResearch = data.ResearchLimit();
		txtLv.text = string.Format("Lv {0}/{1}", lv, max);
		txtDesc.text = string.Format("{0}: {1:0.##}", data.refMachine.Desc, data.GetValue());
		ShowStar(lv, max);
	}

	// RVA: 0x73619C Offset: 0x73619C VA: 0x73619C Slot: 12
	public override void RefreshBtn() {
		base.RefreshBtn();
	}

	// RVA: 0x7362B0 Offset: 0x7362B0 VA: 0x7362B0
	public MachineUpgradeView() {
		
	}

}
