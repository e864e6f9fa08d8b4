/// <summary>
/// Sand running through a station: its level (a speed bonus) and the cut it is waiting for.
/// </summary>
public class RunSandData
{
    public int lvSand;

    public float cutTime;

    public bool isCut;
}
