/// <summary>
/// The message bus, Send, under another name: a MessageName is the SendType of the same value.
/// </summary>
public static class MessageCenter
{
	public static void Add(MessageName name, BroadcastCallBack callback)
	{
		global::Send.RegisterMsg((SendType)name, callback);
	}

	public static void Remove(MessageName name, BroadcastCallBack callback)
	{
		global::Send.UnregisterMsg((SendType)name, callback);
	}

	public static void Send(MessageName name, params object[] objs)
	{
		global::Send.SendMsg((SendType)name, objs);
	}
}
