using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plain row wrapper around a GameObject; subclasses bind concrete data.
/// </summary>
public class UpgradeView
{
	public GameObject go;

	public Image imgIcon;

	public Text txtLv;

	public Text txtDesc;

	public Button btnUpgrade;

	public Image imgUpgradeBtn;

	public Text txtCost;

	public Image imgFill;

	public List<Transform> starList;

	public Button btnFree;

	/// <summary>
	/// Upgrade counters tracked per row.
	/// </summary>
	public int curUpgradeCount;

	public int freeUpgradeCount;

	public Button btnResearch;

	public int lv;

	/// <summary>
	/// Highest level; lv together with max drives isMax and the star display.
	/// </summary>
	public int max;

	public bool canUpgrade;

	public bool isMax;

	/// <summary>
	/// double allows costs far beyond the range of long.
	/// </summary>
	public double cost;

	public bool freeUpgrade;

	public bool needResearch;

	public virtual void Init(GameObject _go)
	{
	}

	public virtual void ClearData()
	{
	}

	public virtual void OnUpgradeClick()
	{
	}

	public virtual void OnFreeClick()
	{
	}

	public virtual void OnResearchClick()
	{
	}

	public virtual void SuccessAD()
	{
	}

	public virtual void Refresh(bool open = false)
	{
	}

	/// <summary>
	/// Stars are derived from the level and the maximum level.
	/// </summary>
	public virtual void ShowStar(int _lv, int _max)
	{
	}

	public virtual void RefreshBtn()
	{
	}
}
