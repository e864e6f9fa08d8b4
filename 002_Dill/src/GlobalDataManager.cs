/// <summary>
/// Global speed factors: trucks on the loop path.
/// </summary>
public static class GlobalDataManager
{
    public static float truckSpeed = 1f;
}
