using System;

/// <summary>
/// Sends general events on the game's bus, Send, under the SendType of the same name.
/// </summary>
public class EventMgr : Singleton<EventMgr>
{
	public void DispatchEvent(EGeneralEvent _event, params object[] _objs)
	{
		Send.SendMsg((SendType)Enum.Parse(typeof(SendType), _event.ToString()), _objs);
	}
}
