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
}
