/*
 * Turns one row of the manager card table into a RefManagerCard. The row supplies an Index, a
 * name, an icon, a ManagerCardType, a ManagerCardRarity, a raw skills string, two integers and a
 * float probability. LoadByLine reads the columns in order, storing each value that parses and
 * reporting through RefTableManager.Instance.CheckDataError when a key is missing, or, on checked
 * lines, when a value is bad or zero. It ends by passing the row to RecordUnusedKey. GetRef
 * answers lookups through the static cacheMap.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

public class RefManagerCard : RefBase
{
	/// <summary>
	/// Static, so this single map is shared by every RefManagerCard and passed to GetRefContent on
	/// each GetRef call.
	/// </summary>
	public static Dictionary<int, RefManagerCard> cacheMap = new Dictionary<int, RefManagerCard>();

	public int Index;

	public string Name;

	public string IconStr;

	public ManagerCardType ManagerCardType;

	/// <summary>
	/// The column for this field is named "Rarity", while its value is resolved through
	/// ManagerCardRarityNameEnumMap.
	/// </summary>
	public ManagerCardRarity Rarity;

	/// <summary>
	/// Kept as one unsplit string; LoadByLine does not parse or check its contents beyond being
	/// non-empty.
	/// </summary>
	public string Skills;

	public int TargetCount;

	public int SpinGet;

	public float Prob;

	/// <summary>
	/// Returns "Index", the column read first below.
	/// </summary>
	public override string GetFirstKeyName()
	{
		return "Index";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		var type = GetType();
		
		// A missing Index key is always reported. A value that cannot be parsed is reported only
		// when isNeedCheck is true and _line is above 10000.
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

		if(_value.TryGetValue("Name", out var NameString))
		{
			// Name is stored untrimmed, so " Bob " keeps its spaces, and a value of only
			// whitespace passes this test.
			if(string.IsNullOrEmpty(NameString) == false)
			{
			    Name = NameString;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && string.IsNullOrEmpty(Name) == true)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Name");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Name");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Name", " not found in xml");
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

		if(_value.TryGetValue("ManagerCardType", out var ManagerCardTypeString))
		{
			// The trimmed text has to be a key of ManagerCardTypeNameEnumMap. An unmatched name
			// leaves ManagerCardType at its current value.
			if(RefTableManager.Instance.ManagerCardTypeNameEnumMap.TryGetValue(ManagerCardTypeString.Trim(), out var ManagerCardTypeValue))
			{
			    ManagerCardType = ManagerCardTypeValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && ManagerCardType == default(ManagerCardType))
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ManagerCardType");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ManagerCardType");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ManagerCardType", " not found in xml");
		}

		if(_value.TryGetValue("Rarity", out var RarityString))
		{
			// This is the same rarity map that RefManagerCardLv uses for its Rarity column, so
			// both tables accept the same names.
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

		if(_value.TryGetValue("Skills", out var SkillsString))
		{
			// Separators or spaces inside Skills are stored as written, because no splitting or
			// trimming is done here.
			if(string.IsNullOrEmpty(SkillsString) == false)
			{
			    Skills = SkillsString;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && string.IsNullOrEmpty(Skills) == true)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Skills");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Skills");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Skills", " not found in xml");
		}

		if(_value.TryGetValue("TargetCount", out var TargetCountString))
		{
			if(Int32.TryParse(TargetCountString.Trim(), out var TargetCountValue))
			{
			    TargetCount = (System.Int32)TargetCountValue;
                // TargetCount 0 is stored and then reported on checked lines above 10000. Negative
                // numbers such as "-3" parse and are not flagged, because only zero is tested.
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && TargetCount == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "TargetCount");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "TargetCount");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "TargetCount", " not found in xml");
		}

		if(_value.TryGetValue("SpinGet", out var SpinGetString))
		{
			// SpinGet follows the same integer rules: the text is trimmed, the default
			// Int32.TryParse is used, and zero is flagged under checks.
			if(Int32.TryParse(SpinGetString.Trim(), out var SpinGetValue))
			{
			    SpinGet = (System.Int32)SpinGetValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && SpinGet == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "SpinGet");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "SpinGet");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "SpinGet", " not found in xml");
		}

		if(_value.TryGetValue("Prob", out var ProbString))
		{
			// Prob is parsed as a float with NumberStyles.Float and the invariant culture. So
			// "0.25" gives 0.25 on any locale, while "25%" or "0,25" fails and leaves Prob
			// unchanged.
			if(Single.TryParse(ProbString.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var ProbValue))
			{
			    Prob = (System.Single)ProbValue;
                // An exact 0 probability is reported on checked lines. A row with Prob 0 must
                // therefore sit at _line 10000 or below, or be loaded with isNeedCheck false, to
                // avoid a report.
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && Prob == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Prob");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Prob");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Prob", " not found in xml");
		}

	    // This runs after all nine columns and receives the short class name plus the full row.
	    RefTableManager.Instance.RecordUnusedKey(type.Name, _value);
	}

	/// <summary>
	/// Forwards itemID with this class's cacheMap to RefTableManager.GetRefContent.
	/// </summary>
	public static RefManagerCard GetRef(int itemID)
	{
		return RefTableManager.GetRefContent<RefManagerCard>(itemID, cacheMap);
	}
}
