using UnityEngine;

/// <summary>
/// A tile of a region.
/// </summary>
public class TileView : MonoBehaviour
{
    public int worldID;

    public TileModel model;
}
