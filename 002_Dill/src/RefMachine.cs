/*
 * Reads one row of the machine table into a RefMachine: an Index, a MachineDataType, a base cost,
 * a default and a maximum level, an icon name and a description. LoadByLine treats each column the
 * same way: look up the key, parse or map the text, store it, then optionally flag a zero or
 * default result. Errors go to RefTableManager.Instance.CheckDataError. GetRef serves lookups
 * through the shared static cacheMap.
 */
using System;
using System.Collections.Generic;

public class RefMachine : RefBase
{
	/// <summary>
	/// This map is shared by all RefMachine instances and is passed to GetRefContent on every
	/// GetRef call.
	/// </summary>
	public static Dictionary<int, RefMachine> cacheMap = new Dictionary<int, RefMachine>();

	public int Index;

	public MachineDataType MachineDataType;

	public int BaseCost;

	public int DefaultLv;

	public int MaxLv;

	public string IconStr;

	public string Desc;

	/// <summary>
	/// Names the "Index" column, the first one LoadByLine reads.
	/// </summary>
	public override string GetFirstKeyName()
	{
		return "Index";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		var type = GetType();
		
		// A missing Index key is reported even when isNeedCheck is false. A bad value is reported
		// only on checked lines whose _line is above 10000.
		if(_value.TryGetValue("Index", out var IndexString))
		{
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

		if(_value.TryGetValue("MachineDataType", out var MachineDataTypeString))
		{
			// The lookup uses the trimmed text as the key of MachineDataTypeNameEnumMap. An
			// unknown name leaves MachineDataType as it was and is reported only on checked lines
			// above 10000.
			if(RefTableManager.Instance.MachineDataTypeNameEnumMap.TryGetValue(MachineDataTypeString.Trim(), out var MachineDataTypeValue))
			{
			    MachineDataType = MachineDataTypeValue;
                // A name that resolves to default(MachineDataType) counts as an error in the same
                // way a zero number does.
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && MachineDataType == default(MachineDataType))
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "MachineDataType");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "MachineDataType");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "MachineDataType", " not found in xml");
		}

		if(_value.TryGetValue("BaseCost", out var BaseCostString))
		{
			if(Int32.TryParse(BaseCostString.Trim(), out var BaseCostValue))
			{
			    BaseCost = (System.Int32)BaseCostValue;
                // BaseCost "0" is stored first and only then flagged. So under checking, the
                // record still holds 0 after the report.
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
                // DefaultLv 0 is flagged on checked lines. A row whose default level is 0
                // therefore has to sit at _line 10000 or below to load without a report.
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
			    // MaxLv is parsed on its own, and nothing in this method compares it with
			    // DefaultLv.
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
			    // Desc is kept exactly as written, with no trimming, so surrounding spaces and
			    // inner line breaks stay in the stored text.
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

	    // This call receives the short class name and the complete row after all seven columns
	    // have been handled.
	    RefTableManager.Instance.RecordUnusedKey(type.Name, _value);
	}

	/// <summary>
	/// This is a thin wrapper: it forwards itemID and this class's cacheMap to
	/// RefTableManager.GetRefContent.
	/// </summary>
	public static RefMachine GetRef(int itemID)
	{
		return RefTableManager.GetRefContent<RefMachine>(itemID, cacheMap);
	}
}
