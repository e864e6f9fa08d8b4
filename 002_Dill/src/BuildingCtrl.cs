/*
 * Singleton component that finds the BuildingView under its own object and relays message-bus
 * events to it. Init must run first: it registers the handlers and does the first lookup, and
 * OnDestroy removes the same handlers. World changes and RefreshBuilding messages repeat the
 * lookup. Order messages are passed to curBuilding only when a view was found.
 */
using UnityEngine;

/// <summary>
/// 建筑管理器
/// </summary>
public class BuildingCtrl : SingletonMonoBehavior<BuildingCtrl>
{
	/// <summary>
	/// Stays null when no BuildingView exists under this object, which is why every handler checks
	/// it before use.
	/// </summary>
	public BuildingView curBuilding;
		
    //初始化
    public void Init()
	{
		InitMsg();
		//建造地点
		SpawnBuidling();
    }

    //析构
    void OnDestroy()
	{
		ClearMsg();
    }

	//消息
	private void InitMsg()
	{
		// ClearMsg unregisters exactly this set, so any message added here needs a matching
		// removal there.
		Send.RegisterMsg(SendType.WorldChange, WorldChange);
		Send.RegisterMsg(SendType.AcceptOrder, AcceptOrder);
		Send.RegisterMsg(SendType.OrderStateChange, OrderValueChange);
		Send.RegisterMsg(SendType.OrderComplete, OrderComplete);
		Send.RegisterMsg(SendType.OrderOutTime, OrderOutTime);
		Send.RegisterMsg(SendType.OrderCancel, OrderCancel);
		Send.RegisterMsg(SendType.GuideBegin, TutorialChange);
		Send.RegisterMsg(SendType.GoldChange, GoldChange);
		Send.RegisterMsg(SendType.RefreshBuilding, SpawnBuidling);
	}
	//清除消息处理
	private void ClearMsg()
	{
		Send.UnregisterMsg(SendType.WorldChange, WorldChange);
		Send.UnregisterMsg(SendType.AcceptOrder, AcceptOrder);
		Send.UnregisterMsg(SendType.OrderStateChange, OrderValueChange);
		Send.UnregisterMsg(SendType.OrderComplete, OrderComplete);
		Send.UnregisterMsg(SendType.OrderOutTime, OrderOutTime);
		Send.UnregisterMsg(SendType.OrderCancel, OrderCancel);
		Send.UnregisterMsg(SendType.GuideBegin, TutorialChange);
		Send.UnregisterMsg(SendType.GoldChange, GoldChange);
		Send.UnregisterMsg(SendType.RefreshBuilding, SpawnBuidling);
	}
	//世界切换
	private void WorldChange(params object[] objs)
	{
		// The payload's first element must be a boxed int, or this cast throws before the lookup
		// runs.
		var curWorldId = (int)objs[0];
		SpawnBuidling();
	}
	//开始制作中的订单
	private void AcceptOrder(params object[] objs)
	{
		if (curBuilding != null)
			curBuilding.RefreshUI(true);
    }
	//订单值发生变化
	private void OrderValueChange(params object[] objs)
	{
		if (curBuilding != null)
			curBuilding.RefreshUI();
    }
	//订单完成
	private void OrderComplete(params object[] objs)
	{
		// Only the second payload element is read; it must be a boxed int for the cast to succeed.
		if (curBuilding != null)
			curBuilding.Complete((int)objs[1]);
	}
	//订单制作中超时
	private void OrderOutTime(params object[] objs)
	{
		if (curBuilding != null)
			curBuilding.OutTimeBuilding();
	}

	//订单取消
	private void OrderCancel(params object[] objs)
	{
		if (curBuilding != null)
			curBuilding.Recycle();
    }
	//教学发生变化
	private void TutorialChange(params object[] objs)
	{
		RefreshTutorial();
    }
	//金币发生变化
	private void GoldChange(params object[] objs)
	{
		// The payload is (CurrencyType, old, new); the new total is a double.
		var newValue = (double)objs[2];
	}
	
	//生成建造的点位
	private void SpawnBuidling(params object[] objs)
	{
		// Passing true includes inactive children, and the search also covers this object itself;
		// the first match found becomes curBuilding.
		curBuilding = GetComponentInChildren<BuildingView>(true);
		if (curBuilding != null)
			curBuilding.Init();
	}
	//获取可用的点位点位
	public BuildingPoint GetCanUsePoint(Vector3 forkliftPos)
	{
	    // Returns null when no building is present, so callers must handle a missing point.
	    return curBuilding != null ? curBuilding.GetPoint(forkliftPos) : null;
    }
	//刷新教学建造
	private void RefreshTutorial()
	{

    }
}
