/// <summary>
/// Whether the machine's sand stage went up.
/// </summary>
public static class ForklifttData
{
    public static bool isSandUpgraded;
}
