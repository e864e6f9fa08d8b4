/*
 * Shows the mission strip: totals of completed missions and the waiting reward, plus one row per
 * running mission. Init binds the children, builds one TopMissionView per child of Views, then
 * refreshes and subscribes to messages, so the fields exist before any handler fires. A
 * mission-complete message restarts a three-second wait before the guide check, and a refresh
 * message naming this panel redraws totals, rows and guide. Each row keeps its mission, reloads
 * icon and reward only when the mission's DataID changes, and switches between a progress slider
 * and a collect button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TopMissionPanel : MonoBehaviour
{
	private Transform bgTr;

	private Text txtTotalFill;

	private Text txtTotalReward;

	private Image imgTotalFill;

	private Transform fingerTr;

	private List<TopMissionView> viewList;

	private TopMissionView curGuideView;

	private Coroutine coDelay;

	/// <summary>
	/// Called once by its owner after AddComponent. Children: Bg (TxtTotalFill, TxtTotalReward,
	/// ImgTotalFill, Views with one row per running mission) and Finger.
	/// </summary>
	public void Init()
	{
		bgTr = transform.Find("Bg");
		txtTotalFill = bgTr.Find("TxtTotalFill").GetComponent<Text>();
		txtTotalReward = bgTr.Find("TxtTotalReward").GetComponent<Text>();
		imgTotalFill = bgTr.Find("ImgTotalFill").GetComponent<Image>();
		fingerTr = transform.Find("Finger");
		viewList = new List<TopMissionView>();
		Transform views = bgTr.Find("Views");
		for (int i = 0; i < views.childCount; i++)
		{
			TopMissionView view = new TopMissionView();
			view.Init(views.GetChild(i).gameObject);
			viewList.Add(view);
		}
		InitCtrl();
		OnPreOpen();
		OnOpen();
	}

	/// <summary>
	/// The totals: missions claimed of all, and the reward waiting to be claimed.
	/// </summary>
	private void Refresh()
	{
		List<MissionInfo> list = MissionMgr.Instance.GetInfoList();
		// Counts missions whose IsComplete is true; for example, 2 of 5 gives 2/5 and a fill of
		// 0.4.
		int done = list.FindAll((MissionInfo info) => info.IsComplete()).Count;
		txtTotalFill.text = done + "/" + list.Count;
		imgTotalFill.fillAmount = (float)done / list.Count;
		txtTotalReward.text = StaticConstants.money + CoreUtils.formatter(MissionMgr.TotalReward);
	}

	public void InitCtrl()
	{
		Refresh();
		RefreshList();
		CheckShow(init: true);
	}

	public void OnPreOpen()
	{
	}

	public void OnOpen()
	{
		InitMsg();
	}

	private IEnumerator Delay()
	{
		yield return new WaitForSeconds(3f);
		CheckShow();
		// Cleared when the wait ends, so coDelay is non-null only while a wait is pending.
		coDelay = null;
	}

	public void InitMsg()
	{
		ClearMsg();
		MessageCenter.Add(MessageName.OnMissionComplete, MissionComplete);
		MessageCenter.Add(MessageName.OnRefreshPanel, RefreshMsg);
		MessageCenter.Add(MessageName.OnHideMissionGuide, HideMissionGuide);
	}

	public void ClearMsg()
	{
		MessageCenter.Remove(MessageName.OnMissionComplete, MissionComplete);
		MessageCenter.Remove(MessageName.OnRefreshPanel, RefreshMsg);
		MessageCenter.Remove(MessageName.OnHideMissionGuide, HideMissionGuide);
	}

	private void MissionComplete(params object[] objs)
	{
		// Any pending wait is stopped first, so several completions within three seconds lead to
		// one CheckShow after the last one.
		if (coDelay != null)
		{
			StopCoroutine(coDelay);
		}
		coDelay = StartCoroutine(Delay());
	}

	private void RefreshMsg(params object[] objs)
	{
		// The message carries a panel name first; only the name of this panel leads to a redraw.
		string str = objs[0].ToString();
		if (str == UIConst.TopMissionPanel)
		{
			Refresh();
			RefreshList();
			CheckShow();
		}
	}

	private void HideMissionGuide(params object[] objs)
	{
		HideGuide();
	}

	private void RefreshList()
	{
		if (viewList == null)
		{
			return;
		}
		List<MissionInfo> runList = MissionMgr.Instance.GetRunList();
		// Running mission i fills row i, and the rows past the end of the running list are hidden.
		for (int i = 0; i < runList.Count; i++)
		{
			viewList[i].SetData(runList[i]);
		}
		for (int j = runList.Count; j < viewList.Count; j++)
		{
			viewList[j].ClearData();
		}
	}

	private void CheckComplete()
	{
		List<MissionInfo> runList = MissionMgr.Instance.GetRunList();
		if (runList != null && runList.Count > 0)
		{
			double currentNum = MissionMgr.Instance.GetCurrentNum(runList);
			if (currentNum >= 1.0)
			{
				MessageCenter.Send(MessageName.OnGuideBegin, MissionType.CollectMissionWhole);
			}
		}
	}

	private void CheckShow(bool init = false)
	{
		// The guide is hidden when the MissionGuide flag is set, when no mission runs, or when the
		// running missions' current number is zero or less; other cases leave it as it is.
		if (MissionMgr.Instance.MissionGuide)
		{
			HideGuide();
			return;
		}
		List<MissionInfo> runList = MissionMgr.Instance.GetRunList();
		if (runList == null || runList.Count == 0)
		{
			HideGuide();
			return;
		}
		double currentNum = MissionMgr.Instance.GetCurrentNum(runList);
		if (currentNum <= 0.0)
		{
			HideGuide();
		}
	}

	private void RefreshGuide()
	{
	}

	private void HideGuide()
	{
		// The finger is hidden only while a guide row is set.
		if (curGuideView != null)
		{
			fingerTr.gameObject.SetActive(value: false);
		}
	}
}
public class TopMissionView
{
	public GameObject go;

	private Text txtTitle;

	private Text txtReward;

	private Text txtBtnReward;

	private Text txtFinish;

	private Image imgIcon;

	private Image imgFill;

	private Button btnCollect;

	private Transform sliderTr;

	public MissionInfo missionInfo;

	/// <summary>
	/// Starts at -1 so the first SetData loads the icon and reward texts; later calls with the same
	/// DataID only redraw progress.
	/// </summary>
	private int curDataID = -1;

	/// <summary>
	/// The row's children: TxtTitle, TxtReward, TxtFinish, ImgIcon, Slider (with ImgFill) and
	/// BtnCollect (with TxtBtnReward).
	/// </summary>
	public void Init(GameObject _go)
	{
		go = _go;
		Transform tr = go.transform;
		txtTitle = tr.Find("TxtTitle").GetComponent<Text>();
		txtReward = tr.Find("TxtReward").GetComponent<Text>();
		txtFinish = tr.Find("TxtFinish").GetComponent<Text>();
		imgIcon = tr.Find("ImgIcon").GetComponent<Image>();
		sliderTr = tr.Find("Slider");
		imgFill = sliderTr.Find("ImgFill").GetComponent<Image>();
		btnCollect = tr.Find("BtnCollect").GetComponent<Button>();
		txtBtnReward = tr.Find("BtnCollect/TxtBtnReward").GetComponent<Text>();
	}

	public void SetData(MissionInfo _info)
	{
		missionInfo = _info;
		go.SetActive(value: true);
		if (curDataID != _info.DataID)
		{
			string text = _info.missionData.missionIcon;
			if (string.IsNullOrEmpty(text))
			{
				text = "daily_icon_1";
			}
			imgIcon.sprite = ResourceManager.Instance.GetSprite(text);
			int num = _info.Reward;
			// A zero or negative reward disables the reward text, while the collect button's text
			// still shows the amount.
			if (num <= 0)
			{
				txtReward.enabled = false;
			}
			else
			{
				txtReward.gameObject.SetActive(value: true);
				txtReward.enabled = true;
				txtReward.text = StaticConstants.money + CoreUtils.formatter(num);
			}
			txtBtnReward.text = StaticConstants.money + CoreUtils.formatter(num);
			curDataID = _info.DataID;
		}
		Refresh();
		MonoSingleton<DOTweenManager>.Instance.SetScale(txtFinish.transform);
	}

	public void ClearData()
	{
		go.SetActive(value: false);
	}

	private void Refresh()
	{
		double currentNum = MissionMgr.Instance.GetCurrentNum(missionInfo);
		double complete = missionInfo.TargetValue;
		// The grey part shows progress; for example, 3 of 5 reads (3/5) and fills the bar to 0.6.
		txtTitle.text = string.Concat(missionInfo.GetDesc(), "<color=#7a7a7a>(" + currentNum + "/" + complete + ")</color>");
		imgFill.fillAmount = (float)(currentNum / complete);
		// Reaching the target swaps the slider for the collect button, and listeners are removed
		// before adding, so repeated refreshes leave one OnCollectClick.
		if (currentNum >= complete)
		{
			sliderTr.gameObject.SetActive(value: false);
			btnCollect.gameObject.SetActive(value: true);
			txtFinish.gameObject.SetActive(value: true);
			btnCollect.onClick.RemoveAllListeners();
			btnCollect.onClick.AddListener(OnCollectClick);
		}
		else
		{
			// Below the target the listener is removed, so the hidden button calls nothing.
			btnCollect.onClick.RemoveAllListeners();
			btnCollect.gameObject.SetActive(value: false);
			sliderTr.gameObject.SetActive(value: true);
			txtFinish.gameObject.SetActive(value: false);
		}
	}

	private void OnCollectClick()
	{
		MissionMgr.Instance.MissionComplete(missionInfo);
	}
}
