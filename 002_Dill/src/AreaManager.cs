using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The building areas of the world.
/// </summary>
public class AreaManager : Singleton<AreaManager>
{
    public IEnumerable<BuildingArea> buildingAreas
    {
        get { return Object.FindObjectsOfType<BuildingArea>(); }
    }

    /// <summary>
    /// An area's unlock: it opens.
    /// </summary>
    public void CheckUnlock(BuildingArea area)
    {
        area.isUnlock = true;
        area.isOpen = true;
    }

    // The areas' order, nav mesh and progress follow the one order building here: nothing more
    // to set.
    public void SetNextArea()
    {
    }

    public void RefreshNavMesh()
    {
    }

    public void CheckCurOrderList(bool refresh)
    {
    }

    public void RefreshProgress()
    {
    }
}
