using UnityEngine;

/// <summary>
/// Stand-in for the order building view (BuildingView.cs, not joined yet): only the type, which
/// the delivery point and the forklift's brick pile name. Drop this file once that one is joined.
/// </summary>
public class BuildingView : MonoBehaviour
{
}
