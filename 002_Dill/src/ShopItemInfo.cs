/// <summary>
/// One shop offer as a shop row shows it: its name and icon; a time warp also has its diamond cost
/// and the seconds of income it gives.
/// </summary>
public class ShopItemInfo
{
	public string name;

	public string icon;

	public float cost;

	public float time;
}
