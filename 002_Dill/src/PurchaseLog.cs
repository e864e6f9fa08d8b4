/// <summary>
/// One purchase, as the purchase log records it.
/// </summary>
public class PurchaseLog
{
	public string user_id;
	public string platform;
	public string iap_product_id;
	public string is_first;
	public string price_value;
	public string price_type;
	public string level;
	public string created_at;
	public string updated_at;
	public string reason;
}
