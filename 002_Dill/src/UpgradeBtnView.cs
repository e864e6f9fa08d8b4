using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plain class, not a component; it holds references into a tab button's GameObject.
/// </summary>
public class UpgradeBtnView
{
	public GameObject go;

	public Button button;

	public Image imgBtn;

	public Text txtBtn;

	private Button btnFree;

	public UpgradeBtnType btnType;

	/// <summary>
	/// Invoked with this button's btnType so the window can switch tabs.
	/// </summary>
	public Action<UpgradeBtnType> clickAction;

	public void OnClick()
	{
		clickAction?.Invoke(btnType);
	}

	/// <summary>
	/// Compares selectType with btnType to pick the selected look.
	/// </summary>
	public void RefreshBtnState(UpgradeBtnType selectType)
	{
		// The looks are imgBtn's sprite and txtBtn's colour: art, which nothing here draws.
	}
}
