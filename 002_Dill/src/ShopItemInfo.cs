/// <summary>
/// One shop offer as a shop row shows it: its name and icon.
/// </summary>
public class ShopItemInfo
{
	public string name;

	public string icon;
}
