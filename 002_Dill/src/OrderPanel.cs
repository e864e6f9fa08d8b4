using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Badge for the current order on the main screen: a state colour and, while the order runs, its
/// remaining time with the bricks still short.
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
	/// The badge's draggable items (the tip first).
	/// </summary>
	public List<Transform> orderItems;

	private Vector3 itemDefaultPos;

	/// <summary>
	/// The main screen sets the panel up once it is added.
	/// </summary>
	public void Init(GameObject window)
	{
		btnClick = GetComponent<Button>();
		btnClick.onClick.AddListener(OnClick);
		imgTip = transform.Find("imgTip").GetComponent<Image>();
		imgStateBG = transform.Find("imgStateBG").GetComponent<Image>();
		stateTr = transform.Find("stateTr");
		txtTime = stateTr.Find("txtTime").GetComponent<Text>();
		txtProgress = stateTr.Find("txtProgress").GetComponent<Text>();
		imgProgress = stateTr.Find("imgProgress").GetComponent<Image>();
		imgLight = stateTr.Find("imgLight").GetComponent<Image>();
		orderItems = new List<Transform> { imgTip.transform };
		itemDefaultPos = imgTip.transform.localPosition;
		InitCtrl();
		OnOpen();
	}

	public void DragItem(PointerEventData ped)
	{
		orderItems[0].position = new Vector3(ped.position.x, ped.position.y, 0f);
	}

	public void EndDrag()
	{
		orderItems[0].localPosition = itemDefaultPos;
	}

	/// <summary>
	/// Binds the current world's order (one a world; a world change binds again).
	/// </summary>
	public void InitCtrl()
	{
		curOrderInfo = OrderMgr.Instance.GetOrderInfo(MachineMgr.curWorldID);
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
		InitCtrl();
	}

	private void RefreshOrder(params object[] objs)
	{
		Refresh();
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
		// The order window opens on the world's building.
		if (BuildingCtrl.Instance != null && BuildingCtrl.Instance.curBuilding != null)
		{
			BuildingCtrl.Instance.curBuilding.areaBuilding.BtnClick();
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
		Color white = Color.white;
		switch (curOrderInfo.State)
		{
		case OrderState.Idle:
		{
			// Blue while an order waits for the player; states without a case keep white.
			white = StaticConstants.blue2;
			break;
		}
		case OrderState.Doing:
		{
			white = StaticConstants.orange;
			break;
		}
		case OrderState.OutTime:
		{
			white = StaticConstants.red;
			break;
		}
		}
		imgStateBG.color = white;
		RefreshTime();
	}

	private void RefreshTime()
	{
		if (curOrderInfo.State == OrderState.Doing)
		{
			stateTr.gameObject.SetActive(value: true);
			// The seconds left and the bricks still short of the target.
			int num = curOrderInfo.RemainTime;
			int num2 = curOrderInfo.Target - curOrderInfo.CurBrick;
			txtTime.text = num + "s";
			txtProgress.text = "-" + num2;
			imgProgress.gameObject.SetActive(num2 > 0);
		}
		else
		{
			stateTr.gameObject.SetActive(value: false);
		}
	}
}
