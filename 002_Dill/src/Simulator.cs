/// <summary>
/// The road width the truck paths are laid out with.
/// </summary>
public class Simulator : Singleton<Simulator>
{
    public float WIDTH = 1f;

    public static Simulator INSTANCE
    {
        get { return Instance; }
    }
}
