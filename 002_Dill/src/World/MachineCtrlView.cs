using UnityEngine;

/// <summary>
/// Stand-in for the machine view (MachineCtrlView.cs, not joined yet): the two members the water
/// machine overrides, with nothing of the machine's own in them. Drop this file once that one is
/// joined.
/// </summary>
public class MachineCtrlView : MonoBehaviour
{
    public virtual void Init()
    {
    }

    public virtual void UnloadTruck(TruckView _truck)
    {
    }
}
