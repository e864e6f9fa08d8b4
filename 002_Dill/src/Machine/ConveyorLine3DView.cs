/// <summary>
/// The train line under its 3D name: the same view as ConveyorCtrlView.
/// </summary>
public class ConveyorLine3DView : ConveyorCtrlView
{
}
