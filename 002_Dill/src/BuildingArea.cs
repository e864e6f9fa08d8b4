using UnityEngine;

/// <summary>
/// An area of buildings a manager card belongs to; the camera's limits move with the area looked
/// at (none: no offset).
/// </summary>
public class BuildingArea : MonoBehaviour
{
    public ManagerCardType cardType;

    public static Vector3 GetTargetOffset(BuildingArea area)
    {
        return area == null ? Vector3.zero : area.transform.position;
    }
}
