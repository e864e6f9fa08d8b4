/*
 * Turns one table row, given as a dictionary from column name to text, into a research record.
 * LoadByLine reads each column in a fixed order. Numbers are trimmed and parsed, enum columns are
 * trimmed and looked up in name maps held by RefTableManager, and text columns are stored as
 * given. Problems are sent to RefTableManager.CheckDataError, and the finished row is passed to
 * RecordUnusedKey. GetRef finds records by key through RefTableManager.GetRefContent, using the
 * static cacheMap.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x200012F")]
public class RefResearch : RefBase
{
	[Token(Token = "0x6000825")]
	[Address(RVA = "0x9CD2C8", Offset = "0x9CD2C8", VA = "0x9CD2C8", Slot = "4")]
	public override string GetFirstKeyName()
	{
		// Names the column "Index", the same column LoadByLine parses into the Index field.
		return "Index";
	}

	/// <summary>
	/// Fields are filled one column at a time. A column that is missing or fails to parse leaves
	/// its field unchanged, which on a new object means 0, the enum's zero value or null. A missing
	/// key is always reported with the " not found in xml" suffix. Bad or zero values are reported
	/// only when isNeedCheck is true and _line exceeds 10000.
	/// </summary>
	[Token(Token = "0x6000826")]
	[Address(RVA = "0x9CD314", Offset = "0x9CD314", VA = "0x9CD314", Slot = "5")]
	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		// GetType gives the runtime type, so each error report names the actual class of the
		// object being loaded.
		var type = GetType();
		
		if(_value.TryGetValue("Index", out var IndexString))
		{
			// Int32.TryParse uses the current culture's integer rules: " 42 " is trimmed to "42"
			// and gives 42, while "4.2" fails and leaves Index as it was.
			if(Int32.TryParse(IndexString.Trim(), out var IndexValue))
			{
			    Index = (System.Int32)IndexValue;
                // A parsed 0 is still assigned; the check only reports it and does not reject it.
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
			// This report is made whatever the values of isNeedCheck and _line, unlike the parse
			// checks.
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Index", " not found in xml");
		}

		if(_value.TryGetValue("ResearchArea", out var ResearchAreaString))
		{
			// The trimmed text must match a key in ResearchAreaNameEnumMap; an unknown name
			// assigns nothing.
			if(RefTableManager.Instance.ResearchAreaNameEnumMap.TryGetValue(ResearchAreaString.Trim(), out var ResearchAreaValue))
			{
			    ResearchArea = ResearchAreaValue;
                // default(ResearchArea) is the enum's zero value, so with checks on, a name that
                // maps to that value counts as a data error.
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && ResearchArea == default(ResearchArea))
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ResearchArea");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ResearchArea");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ResearchArea", " not found in xml");
		}

		if(_value.TryGetValue("ResearchType", out var ResearchTypeString))
		{
			// Uses the same lookup as ResearchArea, against ResearchTypeNameEnumMap.
			if(RefTableManager.Instance.ResearchTypeNameEnumMap.TryGetValue(ResearchTypeString.Trim(), out var ResearchTypeValue))
			{
			    ResearchType = ResearchTypeValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && ResearchType == default(ResearchType))
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ResearchType");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ResearchType");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ResearchType", " not found in xml");
		}

		if(_value.TryGetValue("Step", out var StepString))
		{
			// Step, like Index and Time, must be a plain integer; a value such as "3.0" fails to
			// parse.
			if(Int32.TryParse(StepString.Trim(), out var StepValue))
			{
			    Step = (System.Int32)StepValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && Step == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Step");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Step");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Step", " not found in xml");
		}

		if(_value.TryGetValue("Profit", out var ProfitString))
		{
			// InvariantCulture makes "0.25" parse as 0.25 on any device locale. NumberStyles.Float
			// also accepts exponents, so "1e3" gives 1000, but it rejects a thousands separator as
			// in "1,000".
			if(Single.TryParse(ProfitString.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var ProfitValue))
			{
			    Profit = (System.Single)ProfitValue;
                // The float is compared with 0 exactly, so only a value that parses to zero is
                // reported.
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && Profit == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Profit");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Profit");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Profit", " not found in xml");
		}

		if(_value.TryGetValue("Time", out var TimeString))
		{
			if(Int32.TryParse(TimeString.Trim(), out var TimeValue))
			{
			    Time = (System.Int32)TimeValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && Time == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Time");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Time");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Time", " not found in xml");
		}

		if(_value.TryGetValue("Conditions", out var ConditionsString))
		{
			// Text columns are neither trimmed nor parsed. Whitespace-only text passes and is
			// kept, while an empty string leaves Conditions null on a new object.
			if(string.IsNullOrEmpty(ConditionsString) == false)
			{
			    Conditions = ConditionsString;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && string.IsNullOrEmpty(Conditions) == true)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Conditions");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Conditions");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Conditions", " not found in xml");
		}

		if(_value.TryGetValue("ResearchSkills", out var ResearchSkillsString))
		{
			if(string.IsNullOrEmpty(ResearchSkillsString) == false)
			{
			    ResearchSkills = ResearchSkillsString;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && string.IsNullOrEmpty(ResearchSkills) == true)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ResearchSkills");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ResearchSkills");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ResearchSkills", " not found in xml");
		}

		if(_value.TryGetValue("IconStr", out var IconStrString))
		{
			// IconStr is stored without trimming, so any spaces around the text stay part of the
			// value.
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

		if(_value.TryGetValue("Title", out var TitleString))
		{
			if(string.IsNullOrEmpty(TitleString) == false)
			{
			    Title = TitleString;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && string.IsNullOrEmpty(Title) == true)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Title");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Title");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Title", " not found in xml");
		}

		if(_value.TryGetValue("Title2", out var Title2String))
		{
			// Title2 is read separately from Title, so one can be set while the other stays null.
			if(string.IsNullOrEmpty(Title2String) == false)
			{
			    Title2 = Title2String;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && string.IsNullOrEmpty(Title2) == true)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Title2");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Title2");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Title2", " not found in xml");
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

		if(_value.TryGetValue("Cost", out var CostString))
		{
			// Cost is a double parsed with the same invariant-culture rules as Profit, so "1.5e6"
			// gives 1500000.
			if(Double.TryParse(CostString.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var CostValue))
			{
			    Cost = (System.Double)CostValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && Cost == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Cost");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Cost");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Cost", " not found in xml");
		}

	    // Runs after every column has been read, whatever errors were reported, and receives the
	    // whole row dictionary.
	    RefTableManager.Instance.RecordUnusedKey(type.Name, _value);
	}

	[Token(Token = "0x6000827")]
	[Address(RVA = "0x9CD6F8", Offset = "0x9CD6F8", VA = "0x9CD6F8")]
	public static RefResearch GetRef(int taskId)
	{
		// The lookup by taskId goes through RefTableManager.GetRefContent with this class's
		// cacheMap.
		return RefTableManager.GetRefContent<RefResearch>(taskId, cacheMap);
	}

	[Token(Token = "0x40006BE")]
	[FieldOffset(Offset = "0xC")]
	public int Index;

	/// <summary>
	/// Holds whatever ResearchAreaNameEnumMap maps the trimmed column text to.
	/// </summary>
	[Token(Token = "0x40006BF")]
	[FieldOffset(Offset = "0x10")]
	public ResearchArea ResearchArea;

	[Token(Token = "0x40006C0")]
	[FieldOffset(Offset = "0x14")]
	public ResearchType ResearchType;

	[Token(Token = "0x40006C1")]
	[FieldOffset(Offset = "0x18")]
	public int Step;

	[Token(Token = "0x40006C2")]
	[FieldOffset(Offset = "0x1C")]
	public float Profit;

	/// <summary>
	/// Taken as an integer straight from the Time column; no unit conversion happens here.
	/// </summary>
	[Token(Token = "0x40006C3")]
	[FieldOffset(Offset = "0x20")]
	public int Time;

	[Token(Token = "0x40006C4")]
	[FieldOffset(Offset = "0x24")]
	public string Conditions;

	[Token(Token = "0x40006C5")]
	[FieldOffset(Offset = "0x28")]
	public string ResearchSkills;

	[Token(Token = "0x40006C6")]
	[FieldOffset(Offset = "0x2C")]
	public string IconStr;

	[Token(Token = "0x40006C7")]
	[FieldOffset(Offset = "0x30")]
	public string Title;

	[Token(Token = "0x40006C8")]
	[FieldOffset(Offset = "0x34")]
	public string Title2;

	[Token(Token = "0x40006C9")]
	[FieldOffset(Offset = "0x38")]
	public string Desc;

	/// <summary>
	/// Coins a research costs to start.
	/// </summary>
	public double Cost;

	/// <summary>
	/// A single dictionary shared by every RefResearch object, created in the static constructor
	/// and passed to GetRefContent on each lookup.
	/// </summary>
	[Token(Token = "0x40006BD")]
	[FieldOffset(Offset = "0x0")]
	public static Dictionary<int, RefResearch> cacheMap;

	[Token(Token = "0x6000828")]
	[Address(RVA = "0x9CD85C", Offset = "0x9CD85C", VA = "0x9CD85C")]
	public RefResearch()
	{
	}

	[Token(Token = "0x6000829")]
	[Address(RVA = "0x9CD864", Offset = "0x9CD864", VA = "0x9CD864")]
	static RefResearch()
	{
		// Runs once before the class is first used, so cacheMap already exists when GetRef first
		// runs.
		cacheMap = new Dictionary<int, RefResearch>();
	}
}
