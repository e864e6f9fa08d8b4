/*
 * Waiting window for store operations. It opens with a connecting message and listens for
 * purchase, restore and cloud save or load results. It then shows the outcome with an OK button.
 * It closes on OK or after two seconds, whichever comes first, and gives the stored callback the
 * success flag once.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

public class IAPWaitWindow : BaseWindowWrapper<IAPWaitWindow>
{
	protected override void InitCtrl()
	{
		txtDesc = transform.Find("TxtDesc").GetComponent<Text>();
		btnClose = transform.Find("BtnClose").GetComponent<Button>();
		txtBtn = transform.Find("BtnClose/TxtBtn").GetComponent<Text>();
		btnClose.onClick.AddListener(OnCloseClick);
	}

	protected override void OnPreOpen()
	{
		isSuccess = false;
		// ShowWindow must run after this, because a callback stored earlier is cleared here.
		successCallBack = null;
		txtDesc.text = "Connecting to the store...";
		btnClose.gameObject.SetActive(false);
	}

	protected override void OnOpen()
	{
	}

	protected override void InitMsg()
	{
		Send.RegisterMsg(SendType.PurchasePending, PurchasePending);
		Send.RegisterMsg(SendType.PurchaseSuccess, PurchaseSuccess);
		Send.RegisterMsg(SendType.PurchaseFail, PurchaseFail);
		Send.RegisterMsg(SendType.PurchaseRestoreResult, PurchaseRestoreResult);
		Send.RegisterMsg(SendType.SaveCloudData, SaveCloudData);
		Send.RegisterMsg(SendType.LoadCloudData, LoadCloudData);
	}

	protected override void ClearMsg()
	{
		Send.UnregisterMsg(SendType.PurchasePending, PurchasePending);
		Send.UnregisterMsg(SendType.PurchaseSuccess, PurchaseSuccess);
		Send.UnregisterMsg(SendType.PurchaseFail, PurchaseFail);
		Send.UnregisterMsg(SendType.PurchaseRestoreResult, PurchaseRestoreResult);
		Send.UnregisterMsg(SendType.SaveCloudData, SaveCloudData);
		Send.UnregisterMsg(SendType.LoadCloudData, LoadCloudData);
	}

	private void PurchasePending(object[] objs)
	{
		txtDesc.text = "Purchase pending...";
	}

	private void PurchaseSuccess(object[] objs)
	{
		IAPCallback(true);
	}

	private void PurchaseFail(object[] objs)
	{
		IAPCallback(false);
	}

	private void PurchaseRestoreResult(object[] objs)
	{
		// objs[0] must be a bool, or the cast throws. These results still show the purchase
		// wording.
		IAPCallback((bool)objs[0]);
	}

	private void SaveCloudData(object[] objs)
	{
		IAPCallback((bool)objs[0]);
	}

	private void LoadCloudData(object[] objs)
	{
		IAPCallback((bool)objs[0]);
	}

	private void IAPCallback(bool _isSuccess)
	{
		isSuccess = _isSuccess;
		txtDesc.text = isSuccess ? "Purchase successful" : "Purchase failed";
		ShowClose();
		// Auto-close timer. OnCloseClick stops it if OK is pressed first.
		coDelay = StartCoroutine(DelayClose());
	}

	private void ShowClose()
	{
		txtBtn.text = "OK";
		btnClose.gameObject.SetActive(true);
	}

	/// <summary>
	/// Hands the result on once, then closes.
	/// </summary>
	private void OnCloseClick()
	{
		if (coDelay != null)
			StopCoroutine(coDelay);
		coDelay = null;
		// The callback is taken and cleared before closing, so a later call finds null and calls
		// nothing. It runs after CloseWindow.
		Action<bool> callback = successCallBack;
		successCallBack = null;
		CloseWindow();
		if (callback != null)
			callback(isSuccess);
	}

	/// <summary>
	/// Because of [Optional], calling ShowWindow() with no argument stores null, so closing calls
	/// nothing.
	/// </summary>
	public void ShowWindow([Optional] Action<bool> _callback)
	{
		successCallBack = _callback;
	}

	private IEnumerator DelayClose()
	{
		yield return new WaitForSeconds(2f);
		// Cleared first so OnCloseClick does not try to stop the coroutine it is being called
		// from.
		coDelay = null;
		OnCloseClick();
	}

	private Text txtDesc;

	private Text txtBtn;

	private Button btnClose;

	private bool isSuccess;

	private Action<bool> successCallBack;

	private Coroutine coDelay;
}
