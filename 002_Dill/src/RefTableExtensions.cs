using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Helpers for the rows of the reference tables.
/// </summary>
public static class RefTableExtensions
{
	/// <summary>
	/// A row as "column=value" pairs, for error reports.
	/// </summary>
	public static string ToCommonString(this Dictionary<string, string> _value)
	{
		return string.Join(", ", _value.Select(pair => pair.Key + "=" + pair.Value));
	}
}
