/*
 * Builds a sand record from one row of column text. LoadByLine reads Index, SandDataType,
 * BaseCost, DefaultLv, MaxLv, IconStr and Desc in that order. It parses integers after trimming,
 * maps SandDataType through RefTableManager's name map and keeps text as given. Errors go to
 * CheckDataError, and the row ends up in RecordUnusedKey. GetRef looks a record up through
 * GetRefContent with the static cacheMap.
 */
using System;
using System.Collections.Generic;
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x2000130")]
public class RefSand : RefBase
{
	[Token(Token = "0x600082A")]
	[Address(RVA = "0x9CD910", Offset = "0x9CD910", VA = "0x9CD910", Slot = "4")]
	public override string GetFirstKeyName()
	{
		// "Index" is both the column name returned here and the first column parsed below.
		return "Index";
	}

	/// <summary>
	/// Each column either assigns its field or leaves it untouched. A missing column is reported
	/// every time. Parse failures and zero values are reported only when isNeedCheck is true and
	/// _line is above 10000.
	/// </summary>
	[Token(Token = "0x600082B")]
	[Address(RVA = "0x9CD95C", Offset = "0x9CD95C", VA = "0x9CD95C", Slot = "5")]
	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		var type = GetType();
		
		if(_value.TryGetValue("Index", out var IndexString))
		{
			if(Int32.TryParse(IndexString.Trim(), out var IndexValue))
			{
			    Index = (System.Int32)IndexValue;
                // Index 0 parses and is stored; with checks on and _line above 10000 it is also
                // reported.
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
			// Reported for every row that lacks the column, with no check conditions.
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Index", " not found in xml");
		}

		if(_value.TryGetValue("SandDataType", out var SandDataTypeString))
		{
			// The text is trimmed before lookup, so a name padded with spaces still matches its
			// key in SandDataTypeNameEnumMap; an unknown name assigns nothing.
			if(RefTableManager.Instance.SandDataTypeNameEnumMap.TryGetValue(SandDataTypeString.Trim(), out var SandDataTypeValue))
			{
			    SandDataType = SandDataTypeValue;
                // A name that maps to the enum's zero value is flagged when checks are on.
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && SandDataType == default(SandDataType))
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "SandDataType");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "SandDataType");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "SandDataType", " not found in xml");
		}

		if(_value.TryGetValue("BaseCost", out var BaseCostString))
		{
			// BaseCost is an int, so "100.5" or "1e3" fails to parse and BaseCost keeps its prior
			// value.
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

		if(_value.TryGetValue("DefaultLv", out var DefaultLvString))
		{
			if(Int32.TryParse(DefaultLvString.Trim(), out var DefaultLvValue))
			{
			    // A DefaultLv of 0 is stored, but with checks on it is always reported as an
			    // error.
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
			    // LoadByLine does not compare MaxLv with DefaultLv; any pair that parses is
			    // accepted.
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
			// The text is kept untrimmed; an empty IconStr cell leaves the field null on a new
			// object.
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

	    // The whole row goes to RecordUnusedKey after all seven columns are read, even when some
	    // of them failed.
	    RefTableManager.Instance.RecordUnusedKey(type.Name, _value);
	}

	[Token(Token = "0x600082C")]
	[Address(RVA = "0x9CDBB8", Offset = "0x9CDBB8", VA = "0x9CDBB8")]
	public static RefSand GetRef(int itemID)
	{
		// itemID is the lookup key passed with cacheMap to GetRefContent.
		return RefTableManager.GetRefContent<RefSand>(itemID, cacheMap);
	}

	[Token(Token = "0x40006CB")]
	[FieldOffset(Offset = "0xC")]
	public int Index;

	[Token(Token = "0x40006CC")]
	[FieldOffset(Offset = "0x10")]
	public SandDataType SandDataType;

	[Token(Token = "0x40006CD")]
	[FieldOffset(Offset = "0x14")]
	public int BaseCost;

	[Token(Token = "0x40006CE")]
	[FieldOffset(Offset = "0x18")]
	public int DefaultLv;

	[Token(Token = "0x40006CF")]
	[FieldOffset(Offset = "0x1C")]
	public int MaxLv;

	[Token(Token = "0x40006D0")]
	[FieldOffset(Offset = "0x20")]
	public string IconStr;

	[Token(Token = "0x40006D1")]
	[FieldOffset(Offset = "0x24")]
	public string Desc;

	/// <summary>
	/// Static, so all RefSand objects share this one dictionary; the static constructor creates it.
	/// </summary>
	[Token(Token = "0x40006CA")]
	[FieldOffset(Offset = "0x0")]
	public static Dictionary<int, RefSand> cacheMap;

	[Token(Token = "0x600082D")]
	[Address(RVA = "0x9CDD1C", Offset = "0x9CDD1C", VA = "0x9CDD1C")]
	public RefSand()
	{
	}

	[Token(Token = "0x600082E")]
	[Address(RVA = "0x9CDD24", Offset = "0x9CDD24", VA = "0x9CDD24")]
	static RefSand()
	{
		// Runs before RefSand is first used, so GetRef has a map unless the public field is
		// reassigned.
		cacheMap = new Dictionary<int, RefSand>();
	}
}
