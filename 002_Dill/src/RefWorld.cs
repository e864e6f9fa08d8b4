/*
 * Loads one world record from a row of column text. LoadByLine parses Index as a trimmed integer
 * and maps the trimmed WorldType text through WorldTypeNameEnumMap. It stores WorldName, Icon and
 * Desc as given. A missing column is always reported; bad or zero values are reported only when
 * isNeedCheck is true and _line exceeds 10000. The row then goes to RecordUnusedKey, and GetRef
 * looks records up through GetRefContent with the static cacheMap.
 */
using System;
using System.Collections.Generic;
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x2000136")]
public class RefWorld : RefBase
{
	[Token(Token = "0x6000848")]
	[Address(RVA = "0x9CF1C4", Offset = "0x9CF1C4", VA = "0x9CF1C4", Slot = "4")]
	public override string GetFirstKeyName()
	{
		// The same "Index" column that LoadByLine parses into the Index field.
		return "Index";
	}

	[Token(Token = "0x6000849")]
	[Address(RVA = "0x9CF210", Offset = "0x9CF210", VA = "0x9CF210", Slot = "5")]
	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		var type = GetType();
		
		if(_value.TryGetValue("Index", out var IndexString))
		{
			// " 7 " gives 7 after trimming; "7a" fails and leaves Index unchanged.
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
			// Reported for every row that lacks the column, whatever isNeedCheck and _line are.
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Index", " not found in xml");
		}

		if(_value.TryGetValue("WorldType", out var WorldTypeString))
		{
			// An unknown name assigns nothing to WorldType, and the failure is reported only under
			// the check conditions.
			if(RefTableManager.Instance.WorldTypeNameEnumMap.TryGetValue(WorldTypeString.Trim(), out var WorldTypeValue))
			{
			    WorldType = WorldTypeValue;
                // default(WorldType) is the enum's zero value, so a name that maps to it is
                // flagged when checks are on.
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && WorldType == default(WorldType))
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "WorldType");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "WorldType");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "WorldType", " not found in xml");
		}

		if(_value.TryGetValue("WorldName", out var WorldNameString))
		{
			// WorldName is kept untrimmed; an empty cell leaves it null on a new object.
			if(string.IsNullOrEmpty(WorldNameString) == false)
			{
			    WorldName = WorldNameString;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && string.IsNullOrEmpty(WorldName) == true)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "WorldName");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "WorldName");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "WorldName", " not found in xml");
		}

		if(_value.TryGetValue("Icon", out var IconString))
		{
			if(string.IsNullOrEmpty(IconString) == false)
			{
			    // Icon keeps the raw cell text; spaces are not removed before storing.
			    Icon = IconString;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && string.IsNullOrEmpty(Icon) == true)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Icon");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Icon");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Icon", " not found in xml");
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

	    // Receives the full row once Index, WorldType, WorldName, Icon and Desc have been handled.
	    RefTableManager.Instance.RecordUnusedKey(type.Name, _value);
	}

	[Token(Token = "0x600084A")]
	[Address(RVA = "0x9CF420", Offset = "0x9CF420", VA = "0x9CF420")]
	public static RefWorld GetRef(int itemID)
	{
		// Looks up itemID in cacheMap through GetRefContent.
		return RefTableManager.GetRefContent<RefWorld>(itemID, cacheMap);
	}

	[Token(Token = "0x40006EB")]
	[FieldOffset(Offset = "0xC")]
	public int Index;

	[Token(Token = "0x40006EC")]
	[FieldOffset(Offset = "0x10")]
	public WorldType WorldType;

	[Token(Token = "0x40006ED")]
	[FieldOffset(Offset = "0x14")]
	public string WorldName;

	[Token(Token = "0x40006EE")]
	[FieldOffset(Offset = "0x18")]
	public string Icon;

	[Token(Token = "0x40006EF")]
	[FieldOffset(Offset = "0x1C")]
	public string Desc;

	/// <summary>
	/// One dictionary shared by every RefWorld object and passed to each GetRef lookup.
	/// </summary>
	[Token(Token = "0x40006EA")]
	[FieldOffset(Offset = "0x0")]
	public static Dictionary<int, RefWorld> cacheMap;

	[Token(Token = "0x600084B")]
	[Address(RVA = "0x9CF584", Offset = "0x9CF584", VA = "0x9CF584")]
	public RefWorld()
	{
	}

	[Token(Token = "0x600084C")]
	[Address(RVA = "0x9CF58C", Offset = "0x9CF58C", VA = "0x9CF58C")]
	static RefWorld()
	{
		// Created before RefWorld is first used, so GetRef has a map to pass.
		cacheMap = new Dictionary<int, RefWorld>();
	}
}
