/// <summary>
/// The line a full train hands its load on to: a train line of its own.
/// </summary>
public class ThirdConveyorLineView : TrainCtrlView
{
}
