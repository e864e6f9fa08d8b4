/*
 * An area type built on BaseAreaBuilding. Each override calls straight through to the base. The
 * only extra step is recording the latest progress value in curModelProgress before the base
 * passes it to the model view.
 */
using DG.Tweening;
using UnityEngine;

//购买的区域功能-可以增建建筑
public class AreaBuilding : BaseAreaBuilding
{
	private Transform buildingParent;
	private GameObject completeModel;//最终的模型
	private int modelPieces;
	private float curModelProgress;//订单模型进度
	private int otherPieces;
	private OtherModelView otherModel;

	//初始化
	public override void Init()
	{
		base.Init();
	}
	//回收
	public override void Recycle()
	{
		base.Recycle();
	}
	//回收建设建筑
	public override void RecycleBuilding()
	{
		base.RecycleBuilding();
	}
	//刷新建筑模型
	public override void RefreshBuildingModel()
	{
		base.RefreshBuildingModel();
	}
	//超时处理
	public override void OutTimeBuilding()
	{
		base.OutTimeBuilding();
	}
	//刷新完成的进度
	//@param progress -2 => 清除
	public override void RefreshProgress(float prorgess, float delayTime=0f)
	{
		// Stores the raw argument, so after a clear this holds -2 rather than a fraction between 0
		// and 1.
		curModelProgress = prorgess;
		base.RefreshProgress(prorgess, delayTime);
	}
	//刷新UI
	public override void RefreshUI()
	{
		base.RefreshUI();
    }
	//获取新增砖块的点位
	public override Vector3 GetBrickPoint()
	{
		return base.GetBrickPoint();
	}
}
