using Firebase.Analytics;

/// <summary>
/// Sends the game's analytics events.
/// </summary>
public class FirebaseMgr : Singleton<FirebaseMgr>
{
	public void LogEvent(string _name, string _parameterName, string _value)
	{
		FirebaseAnalytics.LogEvent(_name, _parameterName, _value);
	}
}
