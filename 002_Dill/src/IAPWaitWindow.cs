using System;
using System.Collections;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A wait window for in-app purchases, restores and cloud saves, using the shared window base
/// class.
/// </summary>
public class IAPWaitWindow : BaseWindowWrapper<IAPWaitWindow>
{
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

	private void PurchasePending(object[] objs)
	{
	}

	private void PurchaseSuccess(object[] objs)
	{
	}

	private void PurchaseFail(object[] objs)
	{
	}

	private void PurchaseRestoreResult(object[] objs)
	{
	}

	private void SaveCloudData(object[] objs)
	{
	}

	private void LoadCloudData(object[] objs)
	{
	}

	private void IAPCallback(bool _isSuccess)
	{
	}

	private void ShowClose()
	{
	}

	private void OnCloseClick()
	{
	}

	/// <summary>
	/// Optional lets callers omit the callback, so the callback may be null.
	/// </summary>
	public void ShowWindow([Optional] Action<bool> _callback)
	{
	}

	private IEnumerator DelayClose()
	{
		return null;
	}

	private Text txtDesc;

	private Text txtBtn;

	private Button btnClose;

	private bool isSuccess;

	private Action<bool> successCallBack;

	/// <summary>
	/// Holds a running coroutine, so it can be stopped before the window closes.
	/// </summary>
	private Coroutine coDelay;
}
