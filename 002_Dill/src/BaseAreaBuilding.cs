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
	}
	//回收
	public virtual void Recycle()
	{
	}

	//回收建设建筑
	public virtual void RecycleBuilding()
	{
	}

	//刷新建筑模型
	public virtual void RefreshBuildingModel()
	{
	}

	//刷新UI
	public virtual void RefreshUI()
	{
	}

	//超时处理
	public virtual void OutTimeBuilding()
	{
	}

	//刷新完成的进度
	//prorgess百分比
	//delayTime延时
	public virtual void RefreshProgress(float prorgess, float delayTime=0f)
	{
	}
	//获取新增砖块的点位
	public virtual Vector3  GetBrickPoint()
	{
	    // The base has no model, so it reports the origin as the brick point.
	    return Vector3.zero;
	}

	//点击按钮
	public void BtnClick()
	{

	}

	//检测是否建设完毕
	public void CheckComplete()
	{

	}

}
