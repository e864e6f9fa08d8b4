/// <summary>
/// Game-wide timing: wimpEvent runs actions after a delay.
/// </summary>
public class GameController : Singleton<GameController>
{
    public WimpEvent wimpEvent = new WimpEvent();
}
