/*
 * A transform-backed spot a building hands out; Use sets the in-use flag and Reset clears it.
 */
using UnityEngine;

public class BuildingPoint
{
    public BuildingView buildingView;
    public Transform tr;
    public bool inUse;

    public void Use()
    {
        inUse = true;
    }

    public void Reset()
    {
        inUse = false;
    }

    public Vector3 GetPos()
    {
        return tr.position;
    }
}
