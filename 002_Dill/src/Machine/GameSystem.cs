/// <summary>
/// The running game: the bricks the forklift now carries.
/// </summary>
public class GameSystem
{
    public int curBrickCount;
}
