using System.Collections.Generic;

/// <summary>
/// User properties for analytics, added in a chain.
/// </summary>
public class AnalyticsUserProperties
{
	public readonly Dictionary<string, string> properties = new Dictionary<string, string>();

	public AnalyticsUserProperties Add(string _name, string _value)
	{
		properties[_name] = _value;
		return this;
	}
}
