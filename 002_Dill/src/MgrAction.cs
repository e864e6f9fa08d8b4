using System;

/// <summary>
/// The message bus, Send, under the mission code's name: an id is the SendType with that value
/// (19003 MgrCardAssignChange, 19007 MissionValueAdd, 19009 MissionComplete, 19010 WorldChange).
/// </summary>
public class MgrAction : Singleton<MgrAction>
{
	public void AddMsgListener(int id, HandlerMessage handler)
	{
		Send.RegisterMsg((SendType)id, ToCallBack(handler));
	}

	public void RemoveMsgListener(int id, HandlerMessage handler)
	{
		Send.UnregisterMsg((SendType)id, ToCallBack(handler));
	}

	public void Dispatch(int id, object[] objs)
	{
		Send.SendMsg((SendType)id, objs);
	}

	/// <summary>
	/// The same method and target, so the callback made for a removal equals the registered one.
	/// </summary>
	private static BroadcastCallBack ToCallBack(HandlerMessage handler)
	{
		return (BroadcastCallBack)Delegate.CreateDelegate(typeof(BroadcastCallBack), handler.Target, handler.Method);
	}
}
