/// <summary>
/// Machine control view that, on unloading a truck, sets the truck's isLoad2 flag and clears it
/// through a 0.5 second delayed event.
/// </summary>
public class WaterMachineCtrlView : MachineCtrlView
{
    public override void Init()
    {
        base.Init();
    }

    public override void UnloadTruck(TruckView _truck)
    {
        _truck.isLoad2 = true;

        GameController.Instance.wimpEvent.PushEvent(0.5f, delegate
        {
            _truck.isLoad2 = false;
        });
    }
}
