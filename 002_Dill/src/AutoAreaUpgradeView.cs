using Coffee.UIEffects;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// One upgrade row bound to a single AutoAreaData.
/// </summary>
public class AutoAreaUpgradeView : UpgradeView
{
	public AutoAreaData data;

	public override void Init(GameObject _go)
	{
	}

	/// <summary>
	/// Binds the row to the given area data before any refresh.
	/// </summary>
	public void SetData(AutoAreaData _data)
	{
	}

	public override void ClearData()
	{
	}

	public override void OnUpgradeClick()
	{
	}

	public override void OnResearchClick()
	{
	}

	public override void OnFreeClick()
	{
	}

	/// <summary>
	/// Callback for a completed ad, which grants the free upgrade.
	/// </summary>
	public override void SuccessAD()
	{
	}

	public override void Refresh(bool open = false)
	{
	}

	private void RefreshInfo()
	{
	}

	/// <summary>
	/// Updates upgrade, research and free buttons from the row's state flags.
	/// </summary>
	public override void RefreshBtn()
	{
	}
}
