using UnityEngine;

/// <summary>
/// The roads of the areas: an opened area's road model is made ready.
/// </summary>
public class RoadManager : Singleton<RoadManager>
{
    public void CheckRoadByArea(Transform areaParent)
    {
        foreach (RoadModelView road in areaParent.GetComponentsInChildren<RoadModelView>(true))
            road.Init();
    }
}
