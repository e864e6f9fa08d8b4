/// <summary>
/// Input messages on the Send bus: a finger down, dragging, up.
/// </summary>
public class MsgType
{
    public static readonly MsgType CtrlDown = new MsgType(SendType.CtrlDown);
    public static readonly MsgType CtrlDrag = new MsgType(SendType.CtrlDrag);
    public static readonly MsgType CtrlUp = new MsgType(SendType.CtrlUp);

    private readonly SendType type;

    private MsgType(SendType type)
    {
        this.type = type;
    }

    public void AddListener(BroadcastCallBack callback)
    {
        Send.RegisterMsg(type, callback);
    }

    public void RemoveListener(BroadcastCallBack callback)
    {
        Send.UnregisterMsg(type, callback);
    }
}
