/*
 * Builds a RefChest record from one table row, given as a dictionary from column name to cell
 * text: an Index, a ChestRarity, four integer amounts and an icon string. LoadByLine fills the
 * fields one column after another and reports missing or bad cells through
 * RefTableManager.Instance.CheckDataError. It then passes the row to RecordUnusedKey. GetRef looks
 * records up through RefTableManager.GetRefContent using the static cacheMap declared here.
 */
using System;
using System.Collections.Generic;

public class RefChest : RefBase
{
	/// <summary>
	/// Static, so every RefChest and every caller of GetRef share this one map, which is handed to
	/// GetRefContent on each lookup.
	/// </summary>
	public static Dictionary<int, RefChest> cacheMap = new Dictionary<int, RefChest>();

	public int Index;

	public ChestRarity ChestRarity;

	public int BaseCost;

	public int CardCount;

	public int MgrCount;

	public int CashRewardTime;

	public string IconStr;

	/// <summary>
	/// Returns the name of the column that LoadByLine reads first and stores in Index.
	/// </summary>
	public override string GetFirstKeyName()
	{
		return "Index";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		// The runtime type is read once here and used as the table name in every error report
		// below.
		var type = GetType();
		
		// Every column follows the same three-way pattern. A missing key is always reported, with
		// the suffix " not found in xml". A present but unparsable value is reported only when
		// isNeedCheck is true and _line is above 10000. When parsing fails, the field keeps
		// whatever value it already held.
		if(_value.TryGetValue("Index", out var IndexString))
		{
			// The text is trimmed and then parsed with the default Int32.TryParse. So " 12 " gives
			// 12, while "12.0" or "2147483648" fails and leaves Index unchanged.
			if(Int32.TryParse(IndexString.Trim(), out var IndexValue))
			{
			    Index = (System.Int32)IndexValue;
                // A parsed 0 is reported under the same conditions. With isNeedCheck true, Index
                // "0" on _line 10001 is stored and then reported, but on _line 10000 it is stored
                // without a report.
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

		if(_value.TryGetValue("ChestRarity", out var ChestRarityString))
		{
			// The trimmed text must be a key of ChestRarityNameEnumMap. A name that maps to the
			// enum's default value is stored but then flagged by the next check, just as a zero
			// number is.
			if(RefTableManager.Instance.ChestRarityNameEnumMap.TryGetValue(ChestRarityString.Trim(), out var ChestRarityValue))
			{
			    ChestRarity = ChestRarityValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && ChestRarity == default(ChestRarity))
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ChestRarity");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ChestRarity");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ChestRarity", " not found in xml");
		}

		if(_value.TryGetValue("BaseCost", out var BaseCostString))
		{
			if(Int32.TryParse(BaseCostString.Trim(), out var BaseCostValue))
			{
			    BaseCost = (System.Int32)BaseCostValue;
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

		if(_value.TryGetValue("CardCount", out var CardCountString))
		{
			if(Int32.TryParse(CardCountString.Trim(), out var CardCountValue))
			{
			    CardCount = (System.Int32)CardCountValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && CardCount == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "CardCount");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "CardCount");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "CardCount", " not found in xml");
		}

		if(_value.TryGetValue("MgrCount", out var MgrCountString))
		{
			if(Int32.TryParse(MgrCountString.Trim(), out var MgrCountValue))
			{
			    MgrCount = (System.Int32)MgrCountValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && MgrCount == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "MgrCount");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "MgrCount");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "MgrCount", " not found in xml");
		}

		if(_value.TryGetValue("CashRewardTime", out var CashRewardTimeString))
		{
			if(Int32.TryParse(CashRewardTimeString.Trim(), out var CashRewardTimeValue))
			{
			    CashRewardTime = (System.Int32)CashRewardTimeValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && CashRewardTime == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "CashRewardTime");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "CashRewardTime");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "CashRewardTime", " not found in xml");
		}

		if(_value.TryGetValue("IconStr", out var IconStrString))
		{
			// IconStr is not trimmed, so a cell holding only spaces passes this test and is stored
			// as it is. An empty cell leaves the field unchanged, which is null on a new instance.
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

	    // This runs after every column has been tried, including ones that were reported, and it
	    // receives the short class name together with the whole row.
	    RefTableManager.Instance.RecordUnusedKey(type.Name, _value);
	}

	/// <summary>
	/// Passes itemID unchanged, together with this class's cacheMap, to
	/// RefTableManager.GetRefContent, which decides what an unknown id returns.
	/// </summary>
	public static RefChest GetRef(int itemID)
	{
		return RefTableManager.GetRefContent<RefChest>(itemID, cacheMap);
	}
}
