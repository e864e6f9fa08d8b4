/// <summary>
/// How long a pooled effect lives, in seconds.
/// </summary>
public static class PoolClip
{
    public const float OneSecond = 1f;
}
