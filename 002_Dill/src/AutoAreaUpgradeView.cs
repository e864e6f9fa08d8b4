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
		base.Init(_go);
	}

	/// <summary>
	/// Binds the row to the given area data before any refresh.
	/// </summary>
	public void SetData(AutoAreaData _data)
	{
		data = _data;
		RefreshInfo();
	}

	public override void ClearData()
	{
		base.ClearData();
		data = null;
	}

	public override void OnUpgradeClick()
	{
		if (!data.CanUpgrade())
			return;
		curUpgradeCount++;
		data.LvUp();
	}

	public override void OnResearchClick()
	{
		// Auto area items have no research limit, so the research button stays hidden.
	}

	public override void OnFreeClick()
	{
		// Nothing: the free button stays hidden, as nothing sets freeUpgrade, so no ad is asked for.
	}

	/// <summary>
	/// Callback for a completed ad, which grants the free upgrade.
	/// </summary>
	public override void SuccessAD()
	{
		data.LvUp(true);
	}

	public override void Refresh(bool open = false)
	{
		base.Refresh(open);
		RefreshInfo();
		RefreshBtn();
	}

	private void RefreshInfo()
	{
		lv = data.Lv;
		max = data.maxLv;
		isMax = data.IsMax();
		cost = data.GetCost();
		canUpgrade = data.CanUpgrade();
		txtLv.text = string.Format("Lv {0}/{1}", lv, max);
		txtDesc.text = string.Format("{0}: {1:0.##}", data.refAutoArea.Desc, data.GetValue());
		ShowStar(lv, max);
	}

	/// <summary>
	/// Updates upgrade, research and free buttons from the row's state flags.
	/// </summary>
	public override void RefreshBtn()
	{
		base.RefreshBtn();
	}
}
