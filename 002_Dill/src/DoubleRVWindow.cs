using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Offers a doubled reward for watching a video ad, with a countdown.
/// </summary>
public class DoubleRVWindow : BaseWindowWrapper<DoubleRVWindow>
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

	private void OnCloseClick()
	{
	}

	private void OnADClick()
	{
	}

	private void SuccessAD()
	{
	}

	private void Update()
	{
	}

	private void RefreshTime()
	{
	}

	private void RefreshCount()
	{
	}

	private Button btnClose;

	private Button btnAD;

	private Image imgTimeFill;

	private Text txtTime;

	private float curTime;

	private float maxTime;

	private Text txtReward;

	/// <summary>
	/// Transforms used by RefreshCount.
	/// </summary>
	private System.Collections.Generic.List<Transform> countViews;
}
