/*
 * Reads one row of the manager card level table into a RefManagerCardLv holding an Index, a Level,
 * a ManagerCardRarity and an Exp amount. Each column is looked up, parsed or mapped, and stored.
 * Problems go to RefTableManager.Instance.CheckDataError, and the row is finally passed to
 * RecordUnusedKey. GetRef serves records from the shared static cacheMap.
 */
using System;
using System.Collections.Generic;

public class RefManagerCardLv : RefBase
{
	/// <summary>
	/// This map is shared by all instances and is passed into GetRefContent on each lookup.
	/// </summary>
	public static Dictionary<int, RefManagerCardLv> cacheMap = new Dictionary<int, RefManagerCardLv>();

	public int Index;

	/// <summary>
	/// Level and Rarity are separate fields here and are not combined into Index by this class.
	/// </summary>
	public int Level;

	public ManagerCardRarity Rarity;

	public int Exp;

	public override string GetFirstKeyName()
	{
		return "Index";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		var type = GetType();
		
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

		if(_value.TryGetValue("Level", out var LevelString))
		{
			// Level is trimmed and parsed with the default Int32.TryParse, and a parsed 0 is
			// flagged on checked lines above 10000.
			if(Int32.TryParse(LevelString.Trim(), out var LevelValue))
			{
			    Level = (System.Int32)LevelValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && Level == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Level");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Level");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Level", " not found in xml");
		}

		if(_value.TryGetValue("Rarity", out var RarityString))
		{
			// The rarity name is resolved through ManagerCardRarityNameEnumMap. A name that maps
			// to the enum's default value is stored and then reported under checks.
			if(RefTableManager.Instance.ManagerCardRarityNameEnumMap.TryGetValue(RarityString.Trim(), out var RarityValue))
			{
			    Rarity = RarityValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && Rarity == default(ManagerCardRarity))
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Rarity");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Rarity");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Rarity", " not found in xml");
		}

		if(_value.TryGetValue("Exp", out var ExpString))
		{
			if(Int32.TryParse(ExpString.Trim(), out var ExpValue))
			{
			    // An Exp of 0 is reported under the same conditions as the other zero checks. A
			    // negative Exp parses and passes silently.
			    Exp = (System.Int32)ExpValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && Exp == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Exp");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Exp");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Exp", " not found in xml");
		}

	    // This runs once all four columns have been handled.
	    RefTableManager.Instance.RecordUnusedKey(type.Name, _value);
	}

	/// <summary>
	/// Forwards itemID with this class's cacheMap to RefTableManager.GetRefContent.
	/// </summary>
	public static RefManagerCardLv GetRef(int itemID)
	{
		return RefTableManager.GetRefContent<RefManagerCardLv>(itemID, cacheMap);
	}
}
