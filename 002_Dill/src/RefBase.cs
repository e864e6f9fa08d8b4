using System.Collections.Generic;

/// <summary>
/// One row of a reference table. The loader reads the key column named by GetFirstKeyName and
/// hands each row to LoadByLine as column name to cell text.
/// </summary>
public class RefBase
{
	public virtual string GetFirstKeyName()
	{
		return null;
	}

	public virtual void LoadByLine(Dictionary<string, string> _value, int _line)
	{
	}
}
