/*
 * Holds one row of the auto-area config table, filled column by column from a key-to-text map by
 * LoadByLine. Each column is trimmed and parsed into its field. A missing column is always
 * reported to RefTableManager. A value that fails to parse, or parses to zero, Normal or empty, is
 * reported only when checking is on and the row number is above 10000. Rows are looked up by Index
 * through GetRef and the shared static cacheMap.
 */
using Newtonsoft.Json;

using UnityEngine;
using System;
using System.Collections.Generic;

public class RefAutoArea:RefBase
{
    /// <summary>
    /// Static, so every instance shares this one Index-keyed cache that GetRef hands to
    /// GetRefContent.
    /// </summary>
    public static Dictionary<int , RefAutoArea> cacheMap = new Dictionary<int , RefAutoArea>();

	/// <summary>
	/// hashKey
	/// </summary>
	public int Index;

	/// <summary>
	/// Read by name through AutoAreaDataTypeNameEnumMap, not parsed as a number.
	/// </summary>
	public AutoAreaDataType AutoAreaDataType;

	public int BaseCost;

	public int DefaultLv;

	public int MaxLv;

	public string IconStr;

	public string Desc;

	
    public override string GetFirstKeyName()
    {
        return "Index";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
		// The runtime type name tags every error report and the unused-key record.
		var type = GetType();
		
		if(_value.TryGetValue("Index", out var IndexString))
		{
			// If parsing fails, Index keeps its previous value, which is 0 on a fresh instance.
			if(Int32.TryParse(IndexString.Trim(), out var IndexValue))
			{
			    Index = (System.Int32)IndexValue;
                // A parsed 0 counts as suspect, so a real Index of 0 is reported when checking
                // applies, e.g. on row 10001.
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && Index == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Index");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Index");
			}
		}
		else
		{
			// Unlike bad values, a missing column is reported whatever the row number or check
			// flag.
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Index", " not found in xml");
		}

		if(_value.TryGetValue("AutoAreaDataType", out var AutoAreaDataTypeString))
		{
			// The trimmed text must match a name in the map exactly; an unknown name leaves the
			// field unchanged.
			if(RefTableManager.Instance.AutoAreaDataTypeNameEnumMap.TryGetValue(AutoAreaDataTypeString.Trim(), out var AutoAreaDataTypeValue))
			{
			    AutoAreaDataType = AutoAreaDataTypeValue;
                // Normal is treated as a suspect default here, the way 0 is for the numeric
                // columns.
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && AutoAreaDataType == AutoAreaDataType.Normal)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "AutoAreaDataType");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "AutoAreaDataType");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "AutoAreaDataType", " not found in xml");
		}

		if(_value.TryGetValue("BaseCost", out var BaseCostString))
		{
			if(Int32.TryParse(BaseCostString.Trim(), out var BaseCostValue))
			{
			    BaseCost = (System.Int32)BaseCostValue;
                // A cost of 0 is reported like any other zero numeric column.
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && BaseCost == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "BaseCost");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "BaseCost");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "BaseCost", " not found in xml");
		}

		if(_value.TryGetValue("DefaultLv", out var DefaultLvString))
		{
			if(Int32.TryParse(DefaultLvString.Trim(), out var DefaultLvValue))
			{
			    DefaultLv = (System.Int32)DefaultLvValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && DefaultLv == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "DefaultLv");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "DefaultLv");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "DefaultLv", " not found in xml");
		}

		if(_value.TryGetValue("MaxLv", out var MaxLvString))
		{
			if(Int32.TryParse(MaxLvString.Trim(), out var MaxLvValue))
			{
			    MaxLv = (System.Int32)MaxLvValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && MaxLv == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "MaxLv");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "MaxLv");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "MaxLv", " not found in xml");
		}

		if(_value.TryGetValue("IconStr", out var IconStrString))
		{
			// Strings are stored without trimming, so surrounding spaces stay in IconStr.
			if(string.IsNullOrEmpty(IconStrString) == false)
			{
			    IconStr = IconStrString;
 			    if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && string.IsNullOrEmpty(IconStr) == true)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "IconStr");
			}
			else
			{
			    // An empty value is reported under the same row and flag conditions as an
			    // unparsable number.
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "IconStr");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "IconStr", " not found in xml");
		}

		if(_value.TryGetValue("Desc", out var DescString))
		{
			if(string.IsNullOrEmpty(DescString) == false)
			{
			    // Desc follows the same rules as IconStr: stored as given, with empty values
			    // reported.
			    Desc = DescString;
 			    if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && string.IsNullOrEmpty(Desc) == true)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Desc");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Desc");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Desc", " not found in xml");
		}

	    // Runs after all columns, so the whole row map is passed to RecordUnusedKey.
	    RefTableManager.Instance.RecordUnusedKey(type.Name, _value);
    }

    /// <summary>
    /// itemID is matched against the Index key named by GetFirstKeyName.
    /// </summary>
    public static RefAutoArea GetRef(int itemID)
    {
        return RefTableManager.GetRefContent<RefAutoArea>(itemID, cacheMap);
    }
}
