/// <summary>
/// What a conveyor point spends.
/// </summary>
public enum CostType
{
    None,
    Brick
}
