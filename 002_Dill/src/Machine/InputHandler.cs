/// <summary>
/// Whether the player's taps on the world are taken.
/// </summary>
public class InputHandler
{
    public bool inputEnable = true;
}
