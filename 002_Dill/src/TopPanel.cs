/*
 * Shows the player's coins, diamonds and income in the top bar. InitCtrl binds the children, fills
 * the texts and hides the income row. It must run before OnOpen registers the message handlers
 * that use those fields. Coin-change and income messages then redraw the texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopPanel : MonoBehaviour
{
	private Transform incomeTr;

	private Text txtIncome;

	private Image imgMoney;

	private Text txtMoney;

	private Image imgDiamond;

	private Text txtDiamond;

	private bool canShowFlyCoin;

	public void InitCtrl(bool _canShowFlyCoin = true)
	{
		canShowFlyCoin = _canShowFlyCoin;
		// The bar's children: ImgMoney, TxtMoney, ImgDiamond, TxtDiamond and Income (TxtIncome).
		imgMoney = transform.Find("ImgMoney").GetComponent<Image>();
		txtMoney = transform.Find("TxtMoney").GetComponent<Text>();
		imgDiamond = transform.Find("ImgDiamond").GetComponent<Image>();
		txtDiamond = transform.Find("TxtDiamond").GetComponent<Text>();
		incomeTr = transform.Find("Income");
		txtIncome = incomeTr.Find("TxtIncome").GetComponent<Text>();
		RefreshCoin();
		RefreshIncome();
		ShowIncome(show: false);
	}

	public void OnPreOpen()
	{
	}

	public void OnOpen()
	{
		InitMsg();
	}

	public void InitMsg()
	{
		// Removing the same handlers first keeps a repeated InitMsg from registering them twice.
		ClearMsg();
		MessageCenter.Add(MessageName.OnCoinChange, CoinChange);
		MessageCenter.Add(MessageName.ShowFlyCoin, ShowFlyCoin);
		MessageCenter.Add(MessageName.RefreshIncomeMsg, RefreshIncomeMsg);
	}

	public void ClearMsg()
	{
		MessageCenter.Remove(MessageName.OnCoinChange, CoinChange);
		MessageCenter.Remove(MessageName.ShowFlyCoin, ShowFlyCoin);
		MessageCenter.Remove(MessageName.RefreshIncomeMsg, RefreshIncomeMsg);
	}

	private void CoinChange(params object[] objs)
	{
		// Coins and diamonds both come as a GoldChange.
		RefreshCoin();
	}

	private void ShowFlyCoin(params object[] objs)
	{
	}

	private void RefreshIncomeMsg(params object[] objs)
	{
		RefreshIncome();
	}

	private void RefreshCoin()
	{
		// Only the coin icon gets the scale effect; both amounts are read again on every change.
		MonoSingleton<DOTweenManager>.Instance.SetScale(imgMoney.transform);
		txtMoney.text = CoreUtils.formatter(CurrencyMgr.Instance.GetCoin());
		txtDiamond.text = CoreUtils.formatter(CurrencyMgr.Instance.Diamond);
	}

	private void RefreshIncome()
	{
		// Per-second income times twelve; for example, 5 a second shows 60 in size 43 followed by
		// /12s.
		string text = $"<size=43>{CoreUtils.formatter(MachineMgr.Instance.GetSecondIncome() * 12)}</size>" + "/12s";
		txtIncome.text = text;
	}

	public void ShowIncome(bool show)
	{
		incomeTr.gameObject.SetActive(show);
	}
}
