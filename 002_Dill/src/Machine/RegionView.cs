using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A region of the map: its world, its state and the buildings placed on it.
/// </summary>
public class RegionView : MonoBehaviour
{
    public int worldID;

    public RegionModel model;

    public List<Transform> allBuilding = new List<Transform>();
}
