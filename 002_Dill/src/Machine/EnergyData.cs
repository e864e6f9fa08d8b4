/// <summary>
/// The air charges a second base brick spends.
/// </summary>
public static class EnergyData
{
    public static int modelAirCount;
}
