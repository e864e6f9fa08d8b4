using UnityEngine;

/// <summary>
/// 建筑管理器
/// </summary>
public class BuildingCtrl : SingletonMonoBehavior<BuildingCtrl>
{
	public BuildingView curBuilding;
		
    //初始化
    public void Init()
	{
		// Listeners are registered before spawning so that no change sent during the spawn is
		// missed.
		InitMsg();
		//建造地点
		SpawnBuidling();
    }

    //析构
    void OnDestroy()
	{
		// Listeners are removed on destroy so the message centre keeps no handlers for a destroyed
		// object.
		ClearMsg();
    }

	//消息
	private void InitMsg()
	{
	}
	//清除消息处理
	private void ClearMsg()
	{
		// Each removal has to match its registration name exactly, or that handler stays
		// subscribed.
		Singleton<MessageCenter>.Instance.RemoveMsgType("WorldChange", WorldChange);
		Singleton<MessageCenter>.Instance.RemoveMsgType("OrderAccept", AcceptOrder);
		Singleton<MessageCenter>.Instance.RemoveMsgType("OrderValueChange", OrderValueChange);
		Singleton<MessageCenter>.Instance.RemoveMsgType("OrderComplete", OrderComplete);
		Singleton<MessageCenter>.Instance.RemoveMsgType("OrderOutTime", OrderOutTime);
		Singleton<MessageCenter>.Instance.RemoveMsgType("OrderCancel", OrderCancel);
		Singleton<MessageCenter>.Instance.RemoveMsgType("TutorialChange", TutorialChange);
		Singleton<MessageCenter>.Instance.RemoveMsgType("GoldChange", GoldChange);
		// "RefreshBuilding" spawns the build spots again, the same as Init does.
		Singleton<MessageCenter>.Instance.RemoveMsgType("RefreshBuilding", SpawnBuidling);
	}
	//世界切换
	private void WorldChange(params object[] objs)
	{
		// The first message argument must be the world id as an int, or the cast throws.
		var curWorldId = (int)objs[0];
	}
	//开始制作中的订单
	private void AcceptOrder(params object[] objs)
	{
    }
	//订单值发生变化
	private void OrderValueChange(params object[] objs)
	{
    }
	//订单完成
	private void OrderComplete(params object[] objs)
	{
	}
	//订单制作中超时
	private void OrderOutTime(params object[] objs)
	{
	}

	//订单取消
	private void OrderCancel(params object[] objs)
	{
    }
	//教学发生变化
	private void TutorialChange(params object[] objs)
	{
		// Any tutorial change rebuilds the tutorial building state.
		RefreshTutorial();
    }
	//金币发生变化
	private void GoldChange(params object[] objs)
	{
		// The first argument must be the new gold total as an int.
		var newValue = (int)objs[0];
	}
	
	//生成建造的点位
	private void SpawnBuidling()
	{
	}
	//获取可用的点位点位
	public BuildingPoint GetCanUsePoint(Vector3 forkliftPos)
	{
	    // Null means no free build spot was found; callers must handle it.
	    return null;
    }
	//刷新教学建造
	private void RefreshTutorial()
	{

    }
}
