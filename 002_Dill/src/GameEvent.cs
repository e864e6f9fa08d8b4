/// <summary>
/// Event names of the world views (EventCenter); each is the SendType of the same name.
/// </summary>
public enum GameEvent
{
    WorldChange,
    ShowGoldStatue,
    SandUpgrade,
    GetRankListInfo
}
