using System.Collections.Generic;
using Assets.Scripts.Data;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TimeWarpPanel : ShopGroupPanel
{
	public override void Init()
	{
		base.Init();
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
		// truncated to int here and in ReduceDiamond.
		button.interactable = DataManager.Get<JewelryDataMgr>().CheckDiamond((int)info.cost);
	}

	public override void OnClick()
	{
		GetAward();
	}

	private void GetAward()
	{
		List<ItemAward> awards = new List<ItemAward>
		{
			new ItemAward
			{
				ItemType = EJewelryType.CoinBonus,
				value = info.time * DataManager.Get<StaticDataMgr>().staticData.profitAccelerateNum
			}
		};
		CoreUtils.uiManager.ShowUI(UIConst.AwardOpenPanel, false, awards, 3f, 3);
		DataManager.Get<JewelryDataMgr>().CoinBonus(awards[0].value);
		// The analytics call is wrapped so a logging failure cannot stop the diamond deduction
		// below.
		try
		{
			FireBaseManager.Instance.LogEvt("Shop", string.Format("锁钻{0};{1}", DataManager.Get<JewelryDataMgr>().jewelryInfo.GetDiamond(), DataManager.Get<StaticDataMgr>().staticData.fastSkill));
		}
		catch
		{
		}
		DataManager.Get<JewelryDataMgr>().ReduceDiamond((int)info.cost, Reason.PurchaseSpeedUp);
		// Schedules the airplane mission 180 seconds before the skipped time runs out; if time is
		// below 180 the delay is negative.
		DOVirtual.DelayedCall(info.time - 180f, MissionKit.ExcAirplaneMission);
	}
}
