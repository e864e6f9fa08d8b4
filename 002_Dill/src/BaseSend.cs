using System.Collections.Generic;

/// <summary>
/// Keeps the callbacks registered for each message type; TSelf gives each bus its own table.
/// </summary>
public class BaseSend<TType, TSelf>
{
	protected static readonly Dictionary<TType, BroadcastCallBack> callbackDic = new Dictionary<TType, BroadcastCallBack>();
}
