/// <summary>
/// A MgrAction listener: the message's arguments, as the sender posted them.
/// </summary>
public delegate void HandlerMessage(object[] objs);
