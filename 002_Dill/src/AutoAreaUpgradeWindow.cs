using Common;
using UnityEngine;

/// <summary>
/// Upgrade window specialised for automated production areas; T is this class so it gets its own
/// Instance.
/// </summary>
public class AutoAreaUpgradeWindow : BaseUpgradeWindow<AutoAreaUpgradeWindow>
{
	private AutoAreaInfo areaInfo;

	protected override void InitCtrl()
	{
	}

	protected override void OnPreOpen()
	{
	}

	protected override void OnOpen()
	{
	}

	protected override void InitMsg()
	{
	}

	protected override void ClearMsg()
	{
	}

	/// <summary>
	/// Message handler; the payload arrives as an untyped object array.
	/// </summary>
	private void AutoAreaUpgrade(object[] objs)
	{
	}

	public override void OnCloseClick()
	{
	}

	/// <summary>
	/// The open flag defaults to false for ordinary refreshes after the window is already shown.
	/// </summary>
	public override void RefreshList(bool open = false)
	{
	}
}
