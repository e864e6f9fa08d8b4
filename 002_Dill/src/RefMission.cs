/*
 * Turns one row of the mission table into a RefMission. The row has a MissionId, three enum
 * columns (MissionType, MissionMethod and RewardType) mapped through name tables on
 * RefTableManager.Instance, three integers (FactorId, Condition and RewardValue), and icon and
 * description text. LoadByLine handles the columns in declaration order and reports problems
 * through CheckDataError. It finishes by passing the row to RecordUnusedKey. GetRef returns
 * records through the static cacheMap.
 */
using System;
using System.Collections.Generic;

public class RefMission : RefBase
{
	/// <summary>
	/// Static, so a single map backs every GetRef call for this class.
	/// </summary>
	public static Dictionary<int, RefMission> cacheMap = new Dictionary<int, RefMission>();

	public int MissionId;

	/// <summary>
	/// MissionType, MissionMethod and RewardType each come from their own name-to-enum map on
	/// RefTableManager.Instance.
	/// </summary>
	public MissionType MissionType;

	public string IconStr;

	public MissionMethod MissionMethod;

	public int FactorId;

	public int Condition;

	public string Desc;

	public RewardType RewardType;

	public int RewardValue;

	public override string GetFirstKeyName()
	{
		return "MissionId";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		var type = GetType();
		
		if(_value.TryGetValue("MissionId", out var MissionIdString))
		{
			// MissionId is trimmed and parsed with the default Int32.TryParse, so "12" works while
			// "12.5" or an empty cell fails and leaves MissionId unchanged.
			if(Int32.TryParse(MissionIdString.Trim(), out var MissionIdValue))
			{
			    MissionId = (System.Int32)MissionIdValue;
                // A MissionId of 0 on a checked line above 10000 is stored and then reported. A
                // negative id parses and is not flagged.
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && MissionId == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "MissionId");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "MissionId");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "MissionId", " not found in xml");
		}

		if(_value.TryGetValue("MissionType", out var MissionTypeString))
		{
			// The trimmed text must be a key of MissionTypeNameEnumMap. A miss leaves MissionType
			// at its previous value, which is the enum default on a new instance.
			if(RefTableManager.Instance.MissionTypeNameEnumMap.TryGetValue(MissionTypeString.Trim(), out var MissionTypeValue))
			{
			    MissionType = MissionTypeValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && MissionType == default(MissionType))
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "MissionType");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "MissionType");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "MissionType", " not found in xml");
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

		if(_value.TryGetValue("MissionMethod", out var MissionMethodString))
		{
			// MissionMethod is resolved the same way through MissionMethodNameEnumMap. A name that
			// maps to the default value is flagged under checks.
			if(RefTableManager.Instance.MissionMethodNameEnumMap.TryGetValue(MissionMethodString.Trim(), out var MissionMethodValue))
			{
			    MissionMethod = MissionMethodValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && MissionMethod == default(MissionMethod))
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "MissionMethod");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "MissionMethod");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "MissionMethod", " not found in xml");
		}

		if(_value.TryGetValue("FactorId", out var FactorIdString))
		{
			if(Int32.TryParse(FactorIdString.Trim(), out var FactorIdValue))
			{
			    // FactorId 0 is reported on checked lines, so a row that really uses 0 here must
			    // sit at _line 10000 or below to load without a report.
			    FactorId = (System.Int32)FactorIdValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && FactorId == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "FactorId");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "FactorId");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "FactorId", " not found in xml");
		}

		if(_value.TryGetValue("Condition", out var ConditionString))
		{
			if(Int32.TryParse(ConditionString.Trim(), out var ConditionValue))
			{
			    // Condition follows the same integer rules. For example, "-1" parses and is stored
			    // without a report, because only exactly 0 is checked.
			    Condition = (System.Int32)ConditionValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && Condition == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Condition");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Condition");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Condition", " not found in xml");
		}

		if(_value.TryGetValue("Desc", out var DescString))
		{
			if(string.IsNullOrEmpty(DescString) == false)
			{
			    // Desc is kept untrimmed; only a null or empty cell is rejected.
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

		if(_value.TryGetValue("RewardType", out var RewardTypeString))
		{
			// RewardType goes through RewardTypeNameEnumMap. An unmatched name is reported only
			// when isNeedCheck is true and _line is above 10000; otherwise it is skipped without a
			// report.
			if(RefTableManager.Instance.RewardTypeNameEnumMap.TryGetValue(RewardTypeString.Trim(), out var RewardTypeValue))
			{
			    RewardType = RewardTypeValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && RewardType == default(RewardType))
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "RewardType");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "RewardType");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "RewardType", " not found in xml");
		}

		if(_value.TryGetValue("RewardValue", out var RewardValueString))
		{
			if(Int32.TryParse(RewardValueString.Trim(), out var RewardValueValue))
			{
			    // RewardValue "0" is stored and then reported under checks, just like the other
			    // integer columns.
			    RewardValue = (System.Int32)RewardValueValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && RewardValue == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "RewardValue");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "RewardValue");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "RewardValue", " not found in xml");
		}

	    // This runs after all nine columns and receives the short class name together with the
	    // whole row.
	    RefTableManager.Instance.RecordUnusedKey(type.Name, _value);
	}

	/// <summary>
	/// Forwards itemID with this class's cacheMap to RefTableManager.GetRefContent.
	/// </summary>
	public static RefMission GetRef(int itemID)
	{
		return RefTableManager.GetRefContent<RefMission>(itemID, cacheMap);
	}
}
