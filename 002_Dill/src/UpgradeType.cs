/// <summary>
/// What an unlock panel offers.
/// </summary>
public enum UpgradeType
{
    Goods
}
