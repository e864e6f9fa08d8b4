/// <summary>
/// The running game's shared state.
/// </summary>
public static class Global
{
    public static GameSystem gameSystem = new GameSystem();
}
