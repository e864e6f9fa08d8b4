/// <summary>
/// Finds the map's tiles by id.
/// </summary>
public static class TileData
{
    public static TileView GetTile(int id, bool includeLocked)
    {
        return GoldData.tileList.Find(_tile => _tile.model != null && _tile.model.id == id);
    }
}
