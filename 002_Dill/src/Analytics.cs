using Firebase.Analytics;
using Newtonsoft.Json;

/// <summary>
/// Sends the game's own logs (a purchase log) to analytics as one event.
/// </summary>
public static class Analytics
{
	public static void LogPurchase(PurchaseLog _log)
	{
		FirebaseAnalytics.LogEvent("purchase_record", new Parameter("log", JsonConvert.SerializeObject(_log)));
	}
}
