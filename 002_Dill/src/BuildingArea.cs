using UnityEngine;

/// <summary>
/// An area of buildings a manager card belongs to; the camera's limits move with the area looked
/// at (none: no offset).
/// </summary>
public class BuildingArea : MonoBehaviour
{
    public ManagerCardType cardType;
    public int kind;
    public int cost;
    public bool isUnlock;
    public bool isOpen;
    public bool opening;

    public Transform tr
    {
        get { return transform; }
    }

    /// <summary>
    /// A road piece handed on to this area: its road model takes it.
    /// </summary>
    public void AddPiece(RoadModelPiece piece, int index)
    {
        GetComponentInChildren<RoadModelView>(true).AddPiece(piece.transform);
    }

    public static Vector3 GetTargetOffset(BuildingArea area)
    {
        return area == null ? Vector3.zero : area.transform.position;
    }
}
