/// <summary>
/// A conveyor line's settings: its id and how many trains wait along it.
/// </summary>
public class ConveyorConfig
{
    public int lineID;

    public int maxTrainCount = 3;
}
