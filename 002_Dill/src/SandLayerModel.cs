using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sand layers of the world, as they register.
/// </summary>
public class SandLayerModel
{
    public List<Transform> sandList = new List<Transform>();
}
