using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Badge for the current order: shows the customer icon, a state colour and, while the order is in
/// the Children state, a 60 second countdown with the material shortage.
/// </summary>
public class OrderPanel : MonoBehaviour
{
	private Button btnClick;
	private Image imgTip;
	private Transform stateTr;
	private Text txtTime;
	private Text txtProgress;
	private Image imgProgress;
	private Image imgStateBG;
	private Image imgLight;

	private OrderInfo curOrderInfo;

	private float curTime;

	private float refreshTime;

	private BuildingArea curArea;

	private TimeSpan ts;

	/// <summary>
	/// Caches the order object once; later refreshes read this same reference, so a replaced
	/// orderInfo in OrderDataMgr is not picked up until InitCtrl runs again.
	/// </summary>
	public void InitCtrl()
	{
		curOrderInfo = DataManager.Get<OrderDataMgr>().orderInfo;
		Refresh();
		refreshTime = 1f;
	}

	public void OnPreOpen()
	{
	}

	public void OnOpen()
	{
		InitMsg();
	}

	/// <summary>
	/// Clears first so that opening the panel twice does not register each handler twice.
	/// </summary>
	public void InitMsg()
	{
		ClearMsg();
		MessageCenter.Add(MessageName.OnChangeWorld, WorldChange);
		MessageCenter.Add(MessageName.OnRefreshOrder, RefreshOrder);
		MessageCenter.Add(MessageName.OnAcceptOrder, AcceptOrder);
		MessageCenter.Add(MessageName.OnRefreshBuildArea, RefreshBuildingArea);
	}

	public void ClearMsg()
	{
		MessageCenter.Remove(MessageName.OnChangeWorld, WorldChange);
		MessageCenter.Remove(MessageName.OnRefreshOrder, RefreshOrder);
		MessageCenter.Remove(MessageName.OnAcceptOrder, AcceptOrder);
		MessageCenter.Remove(MessageName.OnRefreshBuildArea, RefreshBuildingArea);
	}

	private void WorldChange(params object[] objs)
	{
		Refresh();
	}

	private void RefreshOrder(params object[] objs)
	{
	}

	private void AcceptOrder(params object[] objs)
	{
		Refresh();
	}

	private void RefreshBuildingArea(params object[] objs)
	{
		Refresh();
	}

	private void OnClick()
	{
		if (curOrderInfo.state == OrderState.ParentHouse)
		{
			UIManager.Instance.GetPanel<BuildingPanel>().OpenMainParent();
		}
	}

	private void Update()
	{
		// Throttles RefreshTime to about once per refreshTime seconds; curTime resets to zero, so
		// leftover time past the threshold is dropped.
		curTime += Time.deltaTime;
		if (curTime >= refreshTime)
		{
			curTime = 0f;
			RefreshTime();
		}
		if (stateTr.gameObject.activeSelf)
		{
			// Shifts the light left by half the shortage text width so it sits at the text's left
			// edge, e.g. a 40 px wide "-12" puts it at x = -20.
			imgLight.transform.localPosition = new Vector3(0f - (float)txtProgress.preferredWidth * 0.5f, 0f, 0f);
		}
	}

	private void Refresh()
	{
		imgTip.sprite = ResourceManager.Instance.GetSprite(curOrderInfo.charactorInfo.Icon);
		if (curOrderInfo.state == OrderState.ParentHouse)
		{
			curArea = DataManager.Get<MapDataMgr>().GetMainParentArea();
		}
		else
		{
			curArea = DataManager.Get<MapDataMgr>().GetBuildAreaByResID(curOrderInfo.buildingInfo.ResID);
		}
		Color white = Color.white;
		switch (curOrderInfo.state)
		{
		case OrderState.Waiting:
		{
			// Blue when the order's area is complete, red otherwise; states without a case keep
			// white.
			white = (curArea.isComplete ? StaticConstants.blue2 : StaticConstants.red);
			break;
		}
		case OrderState.Feed:
		case OrderState.Survey:
		{
			white = StaticConstants.orange;
			break;
		}
		case OrderState.ParentHouse:
		{
			white = (curArea.isComplete ? Color.white : StaticConstants.red);
			break;
		}
		}
		imgStateBG.color = white;
		RefreshTime();
	}

	private void RefreshTime()
	{
		if (curOrderInfo.state == OrderState.Children)
		{
			stateTr.gameObject.SetActive(value: true);
			ts = DateTime.Now - curOrderInfo.comeTime;
			// Uses only the seconds part of the elapsed time, so the display runs from 60 down
			// toward 1; the rollover below relies on TotalSeconds instead.
			int num = 60 - ts.Seconds;
			int num2 = curArea.CalShortage(curOrderInfo.buildingInfo);
			txtTime.text = num + "s";
			txtProgress.text = "-" + num2;
			imgProgress.gameObject.SetActive(num2 > 0);
			// After a full minute the next order is added and comeTime restarts the countdown;
			// Refresh runs before the messages so listeners see the updated area and colour.
			if (ts.TotalSeconds >= 60.0)
			{
				DataManager.Get<OrderDataMgr>().AddOrder();
				curOrderInfo.comeTime = DateTime.Now;
				Refresh();
				MessageCenter.Send(MessageName.OnAddOrder, curOrderInfo);
				MessageCenter.Send(MessageName.OnRefreshOrder, curOrderInfo);
			}
		}
		else
		{
			stateTr.gameObject.SetActive(value: false);
		}
	}
}
