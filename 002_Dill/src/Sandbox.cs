/// <summary>
/// Sand box layout: the margin kept beyond a layer's mesh on each side.
/// </summary>
public static class Sandbox
{
    public const float minBoundOffset = 0.5f;
}
