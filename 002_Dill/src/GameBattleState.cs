/// <summary>
/// Whether the world is being played.
/// </summary>
public enum GameBattleState
{
    wait,
    play
}
