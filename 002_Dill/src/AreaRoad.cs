/*
 * Another area type built on BaseAreaBuilding. Every override here calls the base directly, so a
 * road behaves like the base area.
 */
using DG.Tweening;
using UnityEngine;

//购买的区域功能-可以增建建筑
public class AreaRoad : BaseAreaBuilding
{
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
	//刷新UI
	public override void RefreshUI()
	{
		base.RefreshUI();
    }
}
