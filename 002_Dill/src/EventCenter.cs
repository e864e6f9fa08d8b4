/// <summary>
/// The Send bus under the world views' names: an event name is the SendType of the same name
/// (names without one have no sender).
/// </summary>
public static class EventCenter
{
    public static void AddListener(string name, BroadcastCallBack callback)
    {
        if (System.Enum.TryParse(name, out SendType type))
            Send.RegisterMsg(type, callback);
    }

    public static void RemoveListener(string name, BroadcastCallBack callback)
    {
        if (System.Enum.TryParse(name, out SendType type))
            Send.UnregisterMsg(type, callback);
    }

    public static void Broadcast(string name, params object[] objs)
    {
        if (System.Enum.TryParse(name, out SendType type))
            Send.SendMsg(type, objs);
    }
}
