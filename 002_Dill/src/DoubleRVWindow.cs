/*
 * Window for watching ads: a successful ad makes DoubleRVMgr add time and maybe grant a reward.
 * The window then redraws the manager's time fill, hh:mm:ss text and count markers, and it
 * refreshes the time once a second as it updates.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DoubleRVWindow : BaseWindowWrapper<DoubleRVWindow>
{
	protected override void InitCtrl()
	{
		btnClose = transform.Find("BtnClose").GetComponent<Button>();
		btnAD = transform.Find("BtnAD").GetComponent<Button>();
		imgTimeFill = transform.Find("ImgTimeFill").GetComponent<Image>();
		txtTime = transform.Find("TxtTime").GetComponent<Text>();
		txtReward = transform.Find("TxtReward").GetComponent<Text>();
		countViews = new System.Collections.Generic.List<Transform>();
		// Markers are the direct children of Counts in hierarchy order, which is the order
		// RefreshCount turns them on.
		foreach (Transform tr in transform.Find("Counts"))
			countViews.Add(tr);
		maxTime = 1f;
		btnClose.onClick.AddListener(OnCloseClick);
		btnAD.onClick.AddListener(OnADClick);
	}

	protected override void OnPreOpen()
	{
		// Clears a "+N" left from an earlier ad so each opening starts blank.
		txtReward.text = "";
		RefreshTime();
		RefreshCount();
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
		CloseWindow();
	}

	private void OnADClick()
	{
		btnAD.GetComponent<ADBtnProxy>().ShowAD(SuccessAD);
	}

	private void SuccessAD()
	{
		DoubleRVMgr.Instance.AddTime();
		// When GetReward returns false, the reward text keeps whatever it showed before.
		if (DoubleRVMgr.Instance.GetReward())
			txtReward.text = "+" + DoubleRVMgr.rewardCount;
		RefreshTime();
		RefreshCount();
	}

	private void Update()
	{
		curTime += Time.deltaTime;
		// With maxTime at 1, a frame that brings curTime to 1.02 resets it to 0, so the extra 0.02
		// is dropped.
		if (curTime >= maxTime)
		{
			curTime = 0;
			RefreshTime();
		}
	}

	private void RefreshTime()
	{
		imgTimeFill.fillAmount = DoubleRVMgr.Instance.GetTimeProgress();
		// doubleRvTime is read as seconds, so 3725 shows as 01:02:05.
		txtTime.text = System.TimeSpan.FromSeconds(DoubleRVMgr.Instance.doubleRvTime).ToString(@"hh\:mm\:ss");
	}

	private void RefreshCount()
	{
		// One marker a counted ad.
		for (int i = 0; i < countViews.Count; i++)
			countViews[i].gameObject.SetActive(i < DoubleRVMgr.Instance.DoubleRvCount);
	}

	private Button btnClose;

	private Button btnAD;

	private Image imgTimeFill;

	private Text txtTime;

	private float curTime;

	private float maxTime;

	private Text txtReward;

	private System.Collections.Generic.List<Transform> countViews;
}
