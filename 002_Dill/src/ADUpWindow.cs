/*
 * Offers a boost that the player unlocks through an ad. OpenWindow keeps the ADUpInfo and calls
 * Refresh to fill the title and description. The AD button asks the ADBtnProxy on the same object
 * to show an ad and passes SuccessAD as the callback. SuccessAD applies the boost through ADUpMgr
 * and closes the window, while the close button only closes.
 */
using System.Runtime.CompilerServices;
using Il2CppDummyDll;
using UnityEngine;
using UnityEngine.UI;

[Token(Token = "0x2000138")]
public class ADUpWindow : BaseWindowWrapper<ADUpWindow>
{
	[Token(Token = "0x6000855")]
	[Address(RVA = "0x5FFA74", Offset = "0x5FFA74", VA = "0x5FFA74", Slot = "4")]
	protected override void InitCtrl()
	{
		// Five children are looked up by exact name; a missing one makes Find return null and the
		// GetComponent call throw.
		btnClose = transform.Find("BtnClose").GetComponent<Button>();
		btnAD = transform.Find("BtnAD").GetComponent<Button>();
		imgIcon = transform.Find("ImgIcon").GetComponent<Image>();
		txtTitle = transform.Find("TxtTitle").GetComponent<Text>();
		txtDesc = transform.Find("TxtDesc").GetComponent<Text>();
		btnClose.onClick.AddListener(OnCloseClick);
		btnAD.onClick.AddListener(OnADClick);
	}

	[Token(Token = "0x6000856")]
	[Address(RVA = "0x5FFC90", Offset = "0x5FFC90", VA = "0x5FFC90", Slot = "6")]
	protected override void OnPreOpen()
	{
	}

	[Token(Token = "0x6000857")]
	[Address(RVA = "0x6004B0", Offset = "0x6004B0", VA = "0x6004B0", Slot = "7")]
	protected override void OnOpen()
	{
	}

	[Token(Token = "0x6000858")]
	[Address(RVA = "0x6004B4", Offset = "0x6004B4", VA = "0x6004B4", Slot = "10")]
	protected override void InitMsg()
	{
	}

	[Token(Token = "0x6000859")]
	[Address(RVA = "0x6005D8", Offset = "0x6005D8", VA = "0x6005D8", Slot = "11")]
	protected override void ClearMsg()
	{
	}

	[Token(Token = "0x600085A")]
	[Address(RVA = "0x6006FC", Offset = "0x6006FC", VA = "0x6006FC")]
	private void OnCloseClick()
	{
		CloseWindow();
	}

	[Token(Token = "0x600085B")]
	[Address(RVA = "0x600834", Offset = "0x600834", VA = "0x600834")]
	private void OnADClick()
	{
		// The ad gate: a ticket or a watched ad grants the boost; with neither the player is told.
		if (!btnAD.GetComponent<ADBtnProxy>().ShowAD(SuccessAD))
			txtDesc.text = "No ad ready, try again later";
	}

	[Token(Token = "0x600085C")]
	[Address(RVA = "0x600944", Offset = "0x600944", VA = "0x600944")]
	private void SuccessAD()
	{
		// SuccessAD runs only as the callback handed to ShowAD and passes the stored adUpInfo, so
		// OpenWindow must have run before the ad is shown.
		ADUpMgr.Instance.UseADUp(adUpInfo);
		CloseWindow();
	}

	[Token(Token = "0x600085D")]
	[Address(RVA = "0x5FFC94", Offset = "0x5FFC94", VA = "0x5FFC94")]
	private void Refresh()
	{
		adType = adUpInfo.adName;
		txtTitle.text = adType;
		// A positive useTime is divided by 60 to give minutes, so 300 shows "Faster for 5 min";
		// zero or a negative value shows the fixed "All speeds up" text. Running this again also
		// replaces any "No ad ready" text that OnADClick wrote.
		txtDesc.text = adUpInfo.useTime > 0 ? string.Format("Faster for {0} min", adUpInfo.useTime / 60) : "All speeds up";
	}

	[Token(Token = "0x600085E")]
	[Address(RVA = "0x5FF988", Offset = "0x5FF988", VA = "0x5FF988")]
	public void OpenWindow(ADUpInfo _info)
	{
		adUpInfo = _info;
		// Refresh reads adUpInfo, so it has to be assigned first; a null info makes Refresh throw.
		Refresh();
	}

	[Token(Token = "0x40006F3")]
	[FieldOffset(Offset = "0x24")]
	private Button btnClose;

	[Token(Token = "0x40006F4")]
	[FieldOffset(Offset = "0x28")]
	private Button btnAD;

	[Token(Token = "0x40006F5")]
	[FieldOffset(Offset = "0x2C")]
	private Image imgIcon;

	[Token(Token = "0x40006F6")]
	[FieldOffset(Offset = "0x30")]
	private Text txtTitle;

	[Token(Token = "0x40006F7")]
	[FieldOffset(Offset = "0x34")]
	private Text txtDesc;

	[Token(Token = "0x40006F8")]
	[FieldOffset(Offset = "0x38")]
	private ADUpInfo adUpInfo;

	[Token(Token = "0x40006F9")]
	[FieldOffset(Offset = "0x3C")]
	private string adType;
}
