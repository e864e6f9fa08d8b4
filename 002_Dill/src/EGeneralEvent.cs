/// <summary>
/// General events of EventMgr; each is sent as the SendType of the same name.
/// </summary>
public enum EGeneralEvent
{
	LoadingSceneProcess
}
