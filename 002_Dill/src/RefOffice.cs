/*
 * Builds a RefOffice from one row of the office table: an Index, an OfficeDataType, a base cost, a
 * default and a maximum level, an icon name and a description. LoadByLine takes the columns one at
 * a time. For each one it stores the parsed or mapped value, or it reports to
 * RefTableManager.Instance.CheckDataError. Missing keys are always reported, while bad or zero
 * values are reported only on checked lines above 10000. The row is then handed to
 * RecordUnusedKey, and GetRef serves lookups from the shared static cacheMap.
 */
using System;
using System.Collections.Generic;

public class RefOffice : RefBase
{
	/// <summary>
	/// This is shared by every RefOffice and passed into GetRefContent on each lookup.
	/// </summary>
	public static Dictionary<int, RefOffice> cacheMap = new Dictionary<int, RefOffice>();

	public int Index;

	public OfficeDataType OfficeDataType;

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
		var type = GetType();
		
		if(_value.TryGetValue("Index", out var IndexString))
		{
			// Parsing trims first, so "  4" gives 4. Text that will not parse, such as "four",
			// leaves Index unchanged.
			if(Int32.TryParse(IndexString.Trim(), out var IndexValue))
			{
			    Index = (System.Int32)IndexValue;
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
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Index", " not found in xml");
		}

		if(_value.TryGetValue("OfficeDataType", out var OfficeDataTypeString))
		{
			// The trimmed name is matched against OfficeDataTypeNameEnumMap. An unknown name keeps
			// the field's prior value.
			if(RefTableManager.Instance.OfficeDataTypeNameEnumMap.TryGetValue(OfficeDataTypeString.Trim(), out var OfficeDataTypeValue))
			{
			    OfficeDataType = OfficeDataTypeValue;
                // A name mapped to default(OfficeDataType) is treated like a zero number: it is
                // stored, then reported on checked lines.
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && OfficeDataType == default(OfficeDataType))
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "OfficeDataType");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "OfficeDataType");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "OfficeDataType", " not found in xml");
		}

		if(_value.TryGetValue("BaseCost", out var BaseCostString))
		{
			if(Int32.TryParse(BaseCostString.Trim(), out var BaseCostValue))
			{
			    BaseCost = (System.Int32)BaseCostValue;
                // BaseCost 0 is flagged under checks, but negative costs parse and are stored
                // silently.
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
			    // DefaultLv is read independently of MaxLv, and no ordering between the two is
			    // tested in this method.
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
			    // MaxLv "0" on _line 10001 with isNeedCheck true is stored and then reported; on
			    // _line 10000 the same row loads without a report.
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
			if(string.IsNullOrEmpty(IconStrString) == false)
			{
			    // IconStr keeps its exact text, spaces included, since only null or empty is
			    // rejected.
			    IconStr = IconStrString;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && string.IsNullOrEmpty(IconStr) == true)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "IconStr");
			}
			else
			{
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

	    // This runs after all seven columns have been tried.
	    RefTableManager.Instance.RecordUnusedKey(type.Name, _value);
	}

	/// <summary>
	/// Forwards itemID with this class's cacheMap to RefTableManager.GetRefContent.
	/// </summary>
	public static RefOffice GetRef(int itemID)
	{
		return RefTableManager.GetRefContent<RefOffice>(itemID, cacheMap);
	}
}
