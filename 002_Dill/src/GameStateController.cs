/// <summary>
/// The world's play state: played while the game is in its Main state.
/// </summary>
public class GameStateController : Singleton<GameStateController>
{
    public GameBattleState battleState
    {
        get { return GameStateMgr.Instance.curState == GameState.Main ? GameBattleState.play : GameBattleState.wait; }
    }
}
