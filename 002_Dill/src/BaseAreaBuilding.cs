using DG.Tweening;
using UnityEngine;

//购买的区域功能
public class BaseAreaBuilding
{
	/// <summary>
	/// The plot this building occupies; set by whoever creates the building before Init is called.
	/// </summary>
	public BuildingArea area;
	public Transform tr;
	/// <summary>
	/// Index of the bought area, used to tell plots apart.
	/// </summary>
	public int index;//区域索引
	public int modelBuildingID;
	public BuildingModelView modelView;
	/// <summary>
	/// Set once the order driving this plot has finished building.
	/// </summary>
	public bool isComplete = false;//是否已经完成
	public OrderBuildingUI buildingUI;//订单完成的UI

	//初始化
	public virtual void Init()
	{
		modelView = tr.GetComponentInChildren<BuildingModelView>(true);
		modelView.Init();
		// The building view's order button (BuildingView.Init) opens the window through BtnClick.
		buildingUI = tr.Find("PieceTr/BtnFinsh").GetComponent<OrderBuildingUI>();
	}
	//回收
	public virtual void Recycle()
	{
		RecycleBuilding();
	}

	//回收建设建筑
	public virtual void RecycleBuilding()
	{
		modelView.Recycle();
	}

	//刷新建筑模型
	public virtual void RefreshBuildingModel()
	{
		RefreshProgress(BuildingMgr.Instance.GetInfo(MachineMgr.curWorldID, modelBuildingID).GetProgress());
	}

	//刷新UI
	public virtual void RefreshUI()
	{
		OrderInfo orderInfo = OrderMgr.Instance.GetOrderInfo(MachineMgr.curWorldID);
		modelView.gameObject.SetActive(orderInfo.State == OrderState.Doing);
		tr.Find("TxtProgress").GetComponent<TMPro.TextMeshPro>().text = orderInfo.State == OrderState.Doing ? orderInfo.CurBrick + "/" + orderInfo.Target : "";
	}

	//超时处理
	public virtual void OutTimeBuilding()
	{
		modelView.BuildingOutTime();
	}

	//刷新完成的进度
	//prorgess百分比
	//delayTime延时
	public virtual void RefreshProgress(float prorgess, float delayTime=0f)
	{
		modelView.RefreshPiece(prorgess, delayTime);
	}
	//获取新增砖块的点位
	public virtual Vector3  GetBrickPoint()
	{
	    // The newest piece of the model takes the next brick.
	    return modelView.GetLastBrickPos();
	}

	//点击按钮
	public void BtnClick()
	{
		UIManager.Instance.Open(Path.OrderWindow, LayerEnum.WindowLayer, MachineMgr.curWorldID, modelBuildingID, this);
	}

	// The model viewer's calls of the building view: its model shows the building's steps.
	public void UpdateModel(float progress, bool outTime, bool anim = false)
	{
		RefreshBuildingModel();
	}

	public void RefreshModelView(Color baseColor, float progress, Color color)
	{
		RefreshBuildingModel();
	}

	public void BuildingUpAnim()
	{
		RefreshBuildingModel();
	}

	public void AddBrick(float delayTime, float height)
	{
		RefreshProgress(BuildingMgr.Instance.GetInfo(MachineMgr.curWorldID, modelBuildingID).GetProgress(), delayTime);
	}

	public void ShowOrHideModel(bool show)
	{
		modelView.gameObject.SetActive(show);
	}

	public void BuildingCompleteAnim()
	{
		CheckComplete();
	}

	//检测是否建设完毕
	public void CheckComplete()
	{
		isComplete = BuildingMgr.Instance.GetInfo(MachineMgr.curWorldID, modelBuildingID).GetProgress() >= 1f;
	}

}
