using System.Collections.Generic;
using Firebase.Analytics;

/// <summary>
/// Names the player to analytics and sets their user properties.
/// </summary>
public static class AnalyticsUtils
{
	public static void Identify(string _userId, AnalyticsUserProperties _properties)
	{
		FirebaseAnalytics.SetUserId(_userId);
		foreach (KeyValuePair<string, string> pair in _properties.properties)
			FirebaseAnalytics.SetUserProperty(pair.Key, pair.Value);
	}
}
