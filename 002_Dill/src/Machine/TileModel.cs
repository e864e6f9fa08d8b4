/// <summary>
/// A tile's state: unlocked, the tile it belongs to, its district and name.
/// </summary>
public class TileModel
{
    public bool? isUnlock;

    public int? belongTileID;

    public int id;

    public int district;

    public string name = "";
}
