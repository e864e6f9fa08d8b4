/// <summary>
/// Brick chances per world (index = world id): a gold base brick, a white or blue brick, and the
/// blue and purple models.
/// </summary>
public class BuildLevelPoint
{
    public float[] baseChance = { 0.1f, 0.1f, 0.1f };

    public float[] whiteBaseChance = { 0.5f, 0.5f, 0.5f };

    public float[] blueBaseChance = { 0.5f, 0.5f, 0.5f };

    public float[] blueChance = { 0.2f, 0.2f, 0.2f };

    public float[] purpleChance = { 0.1f, 0.1f, 0.1f };
}
