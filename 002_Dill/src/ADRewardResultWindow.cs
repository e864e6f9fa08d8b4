/*
 * Shows a reward amount in a popup and pays it out when the player closes it. OpenWindow stores
 * the amount and writes it to the label. The OK button is wired once in InitCtrl and leads to
 * OnCloseClick. That handler calls the collect routine only for a positive stored amount, then
 * clears the amount and closes the window.
 */
using System.Runtime.CompilerServices;
using Il2CppDummyDll;
using UnityEngine;
using UnityEngine.UI;

[Token(Token = "0x2000137")]
public class ADRewardResultWindow : BaseWindowWrapper<ADRewardResultWindow>
{
	[Token(Token = "0x600084D")]
	[Address(RVA = "0x5FA37C", Offset = "0x5FA37C", VA = "0x5FA37C", Slot = "4")]
	protected override void InitCtrl()
	{
		// The children "BtnOK" and "TxtReward" must exist under these exact names; if Find returns
		// null, the GetComponent call throws.
		btnOK = transform.Find("BtnOK").GetComponent<Button>();
		txtReward = transform.Find("TxtReward").GetComponent<Text>();
		btnOK.onClick.AddListener(OnCloseClick);
	}

	[Token(Token = "0x600084E")]
	[Address(RVA = "0x5FA4B0", Offset = "0x5FA4B0", VA = "0x5FA4B0", Slot = "6")]
	protected override void OnPreOpen()
	{
	}

	[Token(Token = "0x600084F")]
	[Address(RVA = "0x5FA4B4", Offset = "0x5FA4B4", VA = "0x5FA4B4", Slot = "7")]
	protected override void OnOpen()
	{
	}

	[Token(Token = "0x6000850")]
	[Address(RVA = "0x5FA4B8", Offset = "0x5FA4B8", VA = "0x5FA4B8", Slot = "10")]
	protected override void InitMsg()
	{
	}

	[Token(Token = "0x6000851")]
	[Address(RVA = "0x5FA570", Offset = "0x5FA570", VA = "0x5FA570", Slot = "11")]
	protected override void ClearMsg()
	{
	}

	[Token(Token = "0x6000852")]
	[Address(RVA = "0x5FA628", Offset = "0x5FA628", VA = "0x5FA628")]
	private void OnCloseClick()
	{
		// The aircraft's reward is credited once, then the window closes.
		if (reward > 0)
			ADUpMgr.Instance.CollectFlyReward();
		// Clearing the amount means a second close without a new OpenWindow call collects nothing.
		reward = 0;
		CloseWindow();
	}

	[Token(Token = "0x6000853")]
	[Address(RVA = "0x5FAA08", Offset = "0x5FAA08", VA = "0x5FAA08")]
	public void OpenWindow(double _reward)
	{
		reward = _reward;
		// Format "0" shows no decimals and rounds the amount, so 12.6 displays as "+13".
		txtReward.text = "+" + reward.ToString("0");
	}

	[Token(Token = "0x40006F0")]
	[FieldOffset(Offset = "0x24")]
	private Button btnOK;

	[Token(Token = "0x40006F1")]
	[FieldOffset(Offset = "0x28")]
	private Text txtReward;

	[Token(Token = "0x40006F2")]
	[FieldOffset(Offset = "0x30")]
	private double reward;
}
