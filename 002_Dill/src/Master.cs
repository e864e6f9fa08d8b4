/// <summary>
/// Area kinds from 1 up to shelfMonsterId - 1 take road orders; there are no road orders here.
/// </summary>
public static class Master
{
    public static int shelfMonsterId = 0;
}
