/// <summary>
/// Whether the game is on its way into a battle from another world (not in this build: one world
/// is entered at start).
/// </summary>
public class GameManager : Singleton<GameManager>
{
    public bool isToBattle;

    /// <summary>
    /// The running tutorial (none) and whether taps on the world are taken.
    /// </summary>
    public TutorialHandler TutorialHandler;
    public InputHandler InputHandler = new InputHandler();
}
