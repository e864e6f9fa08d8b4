/// <summary>
/// An excavator's model type and which flow (water side) it stands on.
/// </summary>
public class ExcavatorData
{
    public int excavatorTypeId = 1;
    public int flowIndex;
}
