using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plain row wrapper around a GameObject; subclasses bind concrete data. The row's children:
/// TxtLv, TxtDesc, BtnUpgrade (with TxtCost), BtnFree and BtnResearch.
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
		go = _go;
		Transform tr = go.transform;
		txtLv = tr.Find("TxtLv").GetComponent<Text>();
		txtDesc = tr.Find("TxtDesc").GetComponent<Text>();
		btnUpgrade = tr.Find("BtnUpgrade").GetComponent<Button>();
		txtCost = tr.Find("BtnUpgrade/TxtCost").GetComponent<Text>();
		btnFree = tr.Find("BtnFree").GetComponent<Button>();
		btnResearch = tr.Find("BtnResearch").GetComponent<Button>();
		btnUpgrade.onClick.AddListener(OnUpgradeClick);
		btnFree.onClick.AddListener(OnFreeClick);
		btnResearch.onClick.AddListener(OnResearchClick);
	}

	public virtual void ClearData()
	{
		go.SetActive(false);
		curUpgradeCount = 0;
		freeUpgradeCount = 0;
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
		go.SetActive(true);
	}

	/// <summary>
	/// Stars are derived from the level and the maximum level.
	/// </summary>
	public virtual void ShowStar(int _lv, int _max)
	{
	}

	/// <summary>
	/// The upgrade button works only when affordable and below max; at max the cost reads MAX.
	/// </summary>
	public virtual void RefreshBtn()
	{
		btnUpgrade.interactable = canUpgrade && !isMax;
		txtCost.text = isMax ? "MAX" : cost.ToString("0.##");
		btnFree.gameObject.SetActive(freeUpgrade && !isMax);
		btnResearch.gameObject.SetActive(needResearch);
	}
}
