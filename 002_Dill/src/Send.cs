/// <summary>
/// Per-message broadcast: RegisterMsg adds a callback to the multicast delegate stored for its
/// type, UnregisterMsg removes it, and SendMsg calls the combined delegate with its arguments,
/// doing nothing when none remain.
/// </summary>
public class Send : BaseSend<SendType, Send>
{
	public static void SendMsg(SendType _type, params object[] _objs) {
        if (callbackDic.TryGetValue(_type, out BroadcastCallBack callback) && callback != null)
            callback(_objs);
    }

    public static void RegisterMsg(SendType _type, BroadcastCallBack _callback) {
        callbackDic.TryGetValue(_type, out BroadcastCallBack callback);
        callbackDic[_type] = callback + _callback;
    }

    public static void UnregisterMsg(SendType _type, BroadcastCallBack _callback) {
        if (callbackDic.TryGetValue(_type, out BroadcastCallBack callback))
            callbackDic[_type] = callback - _callback;
    }
}
