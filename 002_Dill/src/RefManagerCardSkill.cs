/*
 * Fills a RefManagerCardSkill from one row of the skill table: an Index, a ManagerCardSkill value,
 * an icon, three float numbers (Value, RarityMul and LvMul) and a description. LoadByLine looks up
 * each column, converts it and stores it. Missing keys are always reported to
 * RefTableManager.Instance.CheckDataError; bad values and zero values are reported only when
 * isNeedCheck is true and _line exceeds 10000. The row then goes to RecordUnusedKey, and lookups
 * are served by GetRef through the static cacheMap.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

public class RefManagerCardSkill : RefBase
{
	/// <summary>
	/// One map for the whole class, handed to GetRefContent by every GetRef call.
	/// </summary>
	public static Dictionary<int, RefManagerCardSkill> cacheMap = new Dictionary<int, RefManagerCardSkill>();

	public int Index;

	public ManagerCardSkill Skill;

	public string IconStr;

	/// <summary>
	/// Value, RarityMul and LvMul are stored as separate floats, and LoadByLine does not combine
	/// them.
	/// </summary>
	public float Value;

	public float RarityMul;

	public float LvMul;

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
			// The text is trimmed before parsing, so " 7" gives 7, while "7a" fails and leaves
			// Index unchanged.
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

		if(_value.TryGetValue("Skill", out var SkillString))
		{
			// The trimmed name is looked up in ManagerCardSkillNameEnumMap. An unknown name keeps
			// the field's previous value and is reported only on checked lines.
			if(RefTableManager.Instance.ManagerCardSkillNameEnumMap.TryGetValue(SkillString.Trim(), out var SkillValue))
			{
			    Skill = SkillValue;
                // A name that maps to default(ManagerCardSkill) is stored and then flagged, in the
                // same way a zero number is elsewhere.
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && Skill == default(ManagerCardSkill))
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Skill");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Skill");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Skill", " not found in xml");
		}

		if(_value.TryGetValue("IconStr", out var IconStrString))
		{
			if(string.IsNullOrEmpty(IconStrString) == false)
			{
			    // The icon text is stored untrimmed; only a null or empty cell is rejected.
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

		if(_value.TryGetValue("Value", out var ValueString))
		{
			// Single.TryParse with NumberStyles.Float and InvariantCulture accepts "1.5", "-2" and
			// "2e-1" (which gives 0.2), but rejects "1,5" and "1,000".
			if(Single.TryParse(ValueString.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var ValueValue))
			{
			    Value = (System.Single)ValueValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && Value == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Value");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Value");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Value", " not found in xml");
		}

		if(_value.TryGetValue("RarityMul", out var RarityMulString))
		{
			if(Single.TryParse(RarityMulString.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var RarityMulValue))
			{
			    RarityMul = (System.Single)RarityMulValue;
                // RarityMul 0 is reported on checked lines above 10000. A value such as 0.5 or a
                // negative one passes without a report.
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && RarityMul == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "RarityMul");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "RarityMul");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "RarityMul", " not found in xml");
		}

		if(_value.TryGetValue("LvMul", out var LvMulString))
		{
			if(Single.TryParse(LvMulString.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var LvMulValue))
			{
			    LvMul = (System.Single)LvMulValue;
                // LvMul gets the same exact-zero test as RarityMul, so "0.0" is flagged as well.
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && LvMul == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "LvMul");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "LvMul");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "LvMul", " not found in xml");
		}

		if(_value.TryGetValue("Desc", out var DescString))
		{
			if(string.IsNullOrEmpty(DescString) == false)
			{
			    // Desc keeps any whitespace and line breaks exactly as they appear in the cell.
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

	    // This runs after all seven columns, whether or not any of them was reported.
	    RefTableManager.Instance.RecordUnusedKey(type.Name, _value);
	}

	/// <summary>
	/// Forwards itemID with this class's cacheMap to RefTableManager.GetRefContent.
	/// </summary>
	public static RefManagerCardSkill GetRef(int itemID)
	{
		return RefTableManager.GetRefContent<RefManagerCardSkill>(itemID, cacheMap);
	}
}
