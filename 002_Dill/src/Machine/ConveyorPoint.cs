/// <summary>
/// A point of a conveyor line: its equipment, what it takes in and gives out, and at what cost.
/// </summary>
public class ConveyorPoint
{
    public int TypeID;

    public string EquipID = "";

    public int FromTypeID;

    public int InTypeID;

    public int ToTypeID;

    public CostType CostTypeID;

    public int CostNum;

    public int OutputNum;
}
