/// <summary>
/// Reward pop-up with a timed close button ahead of an interstitial ad.
/// </summary>
public class InterADWindow : BaseWindowWrapper<InterADWindow> {
	// Fields
	private UnityEngine.UI.Button btnClose; // 0x24
	private UnityEngine.UI.Image imgCloseFill; // 0x28
	private UnityEngine.UI.Text txtCash; // 0x2C
	private UnityEngine.UI.Text txtDiamond; // 0x30
	private float cashRewardTime; // 0x34
	/// <summary>
	/// Held as a double, so cash rewards can go past int range and carry fractions, while diamonds
	/// stay whole int counts.
	/// </summary>
	private double cashReward; // 0x38
	private int diamondReward; // 0x40
	private bool inCountTime; // 0x44
	/// <summary>
	/// curTime and maxTime share one float unit. A maxTime of zero leaves any curTime/maxTime ratio
	/// undefined.
	/// </summary>
	private float curTime; // 0x48
	private float maxTime; // 0x4C
	
	// Methods

	// RVA: 0x15D915C Offset: 0x15D915C VA: 0x15D915C Slot: 4
	protected override void InitCtrl() {
		btnClose = transform.Find("BtnClose").GetComponent<UnityEngine.UI.Button>();
		imgCloseFill = transform.Find("BtnClose/ImgCloseFill").GetComponent<UnityEngine.UI.Image>();
		txtCash = transform.Find("TxtCash").GetComponent<UnityEngine.UI.Text>();
		txtDiamond = transform.Find("TxtDiamond").GetComponent<UnityEngine.UI.Text>();
		cashRewardTime = 60f;
		diamondReward = 1;
		maxTime = 3f;
		btnClose.onClick.AddListener(OnCloseClick);
	}

	// RVA: 0x15D9334 Offset: 0x15D9334 VA: 0x15D9334 Slot: 6
	protected override void OnPreOpen() {
		// The reward is a minute of income and a diamond; the close button unlocks after maxTime.
		cashReward = MachineMgr.Instance.GetSecondIncome() * cashRewardTime;
		txtCash.text = "+" + cashReward.ToString("0");
		txtDiamond.text = "+" + diamondReward;
		curTime = 0;
		inCountTime = true;
		imgCloseFill.fillAmount = 0;
	}

	// RVA: 0x15D94C4 Offset: 0x15D94C4 VA: 0x15D94C4 Slot: 7
	protected override void OnOpen() {
		
	}

	// RVA: 0x15D94C8 Offset: 0x15D94C8 VA: 0x15D94C8 Slot: 10
	protected override void InitMsg() {
		
	}

	// RVA: 0x15D9580 Offset: 0x15D9580 VA: 0x15D9580 Slot: 11
	protected override void ClearMsg() {
		
	}

	// RVA: 0x15D9638 Offset: 0x15D9638 VA: 0x15D9638
	private void OnCloseClick() {
		if (inCountTime)
			return;
		ShowInterAD();
	}

	// RVA: 0x15D98D8 Offset: 0x15D98D8 VA: 0x15D98D8
	private void Update() {
		if (!inCountTime)
			return;
		curTime += UnityEngine.Time.deltaTime;
		imgCloseFill.fillAmount = curTime / maxTime;
		if (curTime >= maxTime)
			inCountTime = false;
	}

	// RVA: 0x15D97D4 Offset: 0x15D97D4 VA: 0x15D97D4
	private void ShowInterAD() {
		// The reward comes with a shown interstitial; with none ready the window just closes.
		if (AdManager.Instance.IsInterstitialReady())
			AdManager.Instance.ShowInterstitial(OnInterClose);
		else
			CloseWindow();
	}

	// RVA: 0x15D996C Offset: 0x15D996C VA: 0x15D996C
	private void OnInterClose() {
		CurrencyMgr.Instance.AddCoin(cashReward);
		CurrencyMgr.Instance.AddDiamond(diamondReward);
		CloseWindow();
	}

}
