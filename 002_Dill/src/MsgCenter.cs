/// <summary>
/// The Send bus under the truck views' names: a MsgConst is the SendType of the same name.
/// </summary>
public static class MsgCenter
{
    public static void AddMsg(MsgConst msg, BroadcastCallBack callback)
    {
        if (System.Enum.TryParse(msg.ToString(), out SendType type))
            Send.RegisterMsg(type, callback);
    }

    public static void RemoveMsg(MsgConst msg, BroadcastCallBack callback)
    {
        if (System.Enum.TryParse(msg.ToString(), out SendType type))
            Send.UnregisterMsg(type, callback);
    }

    public static void SendMsg(MsgConst msg, params object[] objs)
    {
        if (System.Enum.TryParse(msg.ToString(), out SendType type))
            Send.SendMsg(type, objs);
    }
}
