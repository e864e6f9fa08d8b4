/*
 * Holds a single close button: InitCtrl finds the "BtnClose" child and wires it to OnCloseClick,
 * and that handler calls Close. The lifecycle overrides do no work.
 */
using Il2CppDummyDll;
using UnityEngine;
using UnityEngine.UI;

[Token(Token = "0x2000139")]
public class AchievementWindow : BaseWindowWrapper<AchievementWindow>
{
	[Token(Token = "0x6000860")]
	[Address(RVA = "0x600F28", Offset = "0x600F28", VA = "0x600F28", Slot = "4")]
	protected override void InitCtrl()
	{
		// A missing "BtnClose" child makes Find return null, and GetComponent then throws before
		// the listener is added.
		btnClose = transform.Find("BtnClose").GetComponent<Button>();
		btnClose.onClick.AddListener(OnCloseClick);
	}

	[Token(Token = "0x6000861")]
	[Address(RVA = "0x600FFC", Offset = "0x600FFC", VA = "0x600FFC", Slot = "6")]
	protected override void OnPreOpen()
	{
	}

	[Token(Token = "0x6000862")]
	[Address(RVA = "0x601000", Offset = "0x601000", VA = "0x601000", Slot = "7")]
	protected override void OnOpen()
	{
	}

	[Token(Token = "0x6000863")]
	[Address(RVA = "0x601004", Offset = "0x601004", VA = "0x601004", Slot = "10")]
	protected override void InitMsg()
	{
	}

	[Token(Token = "0x6000864")]
	[Address(RVA = "0x6010BC", Offset = "0x6010BC", VA = "0x6010BC", Slot = "11")]
	protected override void ClearMsg()
	{
	}

	[Token(Token = "0x6000865")]
	[Address(RVA = "0x601174", Offset = "0x601174", VA = "0x601174")]
	private void OnCloseClick()
	{
		Close();
	}

	[Token(Token = "0x40006FA")]
	[FieldOffset(Offset = "0x24")]
	private Button btnClose;
}
