using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public class TimeWarpPanel : ShopGroupPanel
{
	/// <summary>
	/// One row a time warp of Resources/Config/TimeWarp.
	/// </summary>
	public override void Init()
	{
		List<ShopItemInfo> infos = JsonConvert.DeserializeObject<List<ShopItemInfo>>(Resources.Load<TextAsset>("Config/TimeWarp").text);
		viewList = new List<GroupItemView>();
		foreach (ShopItemInfo info in infos)
			viewList.Add(new TimeWarpView());
		base.Init();
		for (int i = 0; i < infos.Count; i++)
			viewList[i].SetData(infos[i]);
		RefreshList();
	}

	public override void RefreshList()
	{
		base.RefreshList();
	}
}
public class TimeWarpView : GroupItemView
{
	public override void Init(GameObject _go)
	{
		base.Init(_go);
		txtMul.gameObject.SetActive(value: false);
	}

	public override void SetData(ShopItemInfo _info)
	{
		base.SetData(_info);
	}

	public override void Refresh()
	{
		// The rich-text colour tag is opened by diamondColor and closed here, so that constant
		// must hold only an opening tag.
		txtCost.text = StaticConstants.diamondColor + info.cost.ToString() + "</color>";
		// The button is enabled only while the player can afford the cost; the float cost is
		// truncated to int here and where the diamonds are taken.
		button.interactable = CurrencyMgr.Instance.Diamond >= (int)info.cost;
	}

	public override void OnClick()
	{
		GetAward();
	}

	private void GetAward()
	{
		// info.time seconds of the current income, at once.
		double value = info.time * MachineMgr.Instance.GetSecondIncome();
		CurrencyMgr.Instance.AddCoin(value);
		// The analytics call is wrapped so a logging failure cannot stop the diamond deduction
		// below.
		try
		{
			FirebaseMgr.Instance.LogEvent("Shop", "item", string.Format("锁钻{0};{1}", CurrencyMgr.Instance.Diamond, info.time));
		}
		catch
		{
		}
		CurrencyMgr.Instance.AddDiamond(-(int)info.cost);
	}
}
