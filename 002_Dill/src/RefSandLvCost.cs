/*
 * Reads one row per level into excavator, truck and cost numbers. LoadByLine parses Lv as a
 * trimmed integer and the five other columns as doubles, using InvariantCulture and
 * NumberStyles.Float. A missing column is always reported to CheckDataError. A bad or zero value
 * is reported only when isNeedCheck is true and _line exceeds 10000. RecordUnusedKey then receives
 * the row, and GetRef looks records up through GetRefContent with the static cacheMap.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x2000131")]
public class RefSandLvCost : RefBase
{
	[Token(Token = "0x600082F")]
	[Address(RVA = "0x9CDDD0", Offset = "0x9CDDD0", VA = "0x9CDDD0", Slot = "4")]
	public override string GetFirstKeyName()
	{
		// Returns "Lv", the column LoadByLine parses into Lv, where the other tables here use
		// "Index".
		return "Lv";
	}

	[Token(Token = "0x6000830")]
	[Address(RVA = "0x9CDE1C", Offset = "0x9CDE1C", VA = "0x9CDE1C", Slot = "5")]
	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		var type = GetType();
		
		if(_value.TryGetValue("Lv", out var LvString))
		{
			// Lv must be a plain integer: "5" gives 5, while "5.0" fails and Lv keeps its prior
			// value.
			if(Int32.TryParse(LvString.Trim(), out var LvValue))
			{
			    Lv = (System.Int32)LvValue;
                // A Lv of 0 is stored; with isNeedCheck true and _line above 10000 it is also
                // reported.
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && Lv == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Lv");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Lv");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Lv", " not found in xml");
		}

		if(_value.TryGetValue("ExcavatorSpeed", out var ExcavatorSpeedString))
		{
			// InvariantCulture keeps "1.5" as 1.5 whatever the device locale, and "1,5" fails
			// rather than being read with a comma as the decimal mark.
			if(Double.TryParse(ExcavatorSpeedString.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var ExcavatorSpeedValue))
			{
			    ExcavatorSpeed = (System.Double)ExcavatorSpeedValue;
                // A parsed 0.0 is stored; with checks on it is also reported.
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && ExcavatorSpeed == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ExcavatorSpeed");
			}
			else
			{
			    // A failed parse leaves ExcavatorSpeed as it was, which is 0 on a new object.
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ExcavatorSpeed");
			}
		}
		else
		{
			// Made for every row without the column, with no check conditions.
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ExcavatorSpeed", " not found in xml");
		}

		if(_value.TryGetValue("ExcavatorCapacity", out var ExcavatorCapacityString))
		{
			if(Double.TryParse(ExcavatorCapacityString.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var ExcavatorCapacityValue))
			{
			    ExcavatorCapacity = (System.Double)ExcavatorCapacityValue;
                // ExcavatorCapacity follows the same double rules as ExcavatorSpeed; a zero is
                // flagged only under the check conditions.
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && ExcavatorCapacity == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ExcavatorCapacity");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ExcavatorCapacity");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ExcavatorCapacity", " not found in xml");
		}

		if(_value.TryGetValue("ExcavatorCount", out var ExcavatorCountString))
		{
			// ExcavatorCount and TruckCount are doubles, so "2.5" parses and is stored as 2.5 with
			// no rounding.
			if(Double.TryParse(ExcavatorCountString.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var ExcavatorCountValue))
			{
			    ExcavatorCount = (System.Double)ExcavatorCountValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && ExcavatorCount == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ExcavatorCount");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ExcavatorCount");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ExcavatorCount", " not found in xml");
		}

		if(_value.TryGetValue("TruckCount", out var TruckCountString))
		{
			if(Double.TryParse(TruckCountString.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var TruckCountValue))
			{
			    TruckCount = (System.Double)TruckCountValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && TruckCount == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "TruckCount");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "TruckCount");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "TruckCount", " not found in xml");
		}

		// This column's key is the lowercase "cost", unlike the capitalised names of the other
		// columns.
		if(_value.TryGetValue("cost", out var costString))
		{
			// NumberStyles.Float accepts exponents, so "1e6" parses to 1000000.
			if(Double.TryParse(costString.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var costValue))
			{
			    cost = (System.Double)costValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && cost == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "cost");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "cost");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "cost", " not found in xml");
		}

	    // Called once per row after all six columns, whether or not any errors were reported.
	    RefTableManager.Instance.RecordUnusedKey(type.Name, _value);
	}

	[Token(Token = "0x6000831")]
	[Address(RVA = "0x9CDFA8", Offset = "0x9CDFA8", VA = "0x9CDFA8")]
	public static RefSandLvCost GetRef(int itemID)
	{
		// The given key is looked up in cacheMap through GetRefContent.
		return RefTableManager.GetRefContent<RefSandLvCost>(itemID, cacheMap);
	}

	[Token(Token = "0x40006D3")]
	[FieldOffset(Offset = "0xC")]
	public int Lv;

	[Token(Token = "0x40006D4")]
	[FieldOffset(Offset = "0x10")]
	public double ExcavatorSpeed;

	[Token(Token = "0x40006D5")]
	[FieldOffset(Offset = "0x18")]
	public double ExcavatorCapacity;

	[Token(Token = "0x40006D6")]
	[FieldOffset(Offset = "0x20")]
	public double ExcavatorCount;

	[Token(Token = "0x40006D7")]
	[FieldOffset(Offset = "0x28")]
	public double TruckCount;

	/// <summary>
	/// Coins for the upgrade to this level.
	/// </summary>
	public double cost;

	/// <summary>
	/// Shared by all RefSandLvCost objects and created by the static constructor.
	/// </summary>
	[Token(Token = "0x40006D2")]
	[FieldOffset(Offset = "0x0")]
	public static Dictionary<int, RefSandLvCost> cacheMap;

	[Token(Token = "0x6000832")]
	[Address(RVA = "0x9CE10C", Offset = "0x9CE10C", VA = "0x9CE10C")]
	public RefSandLvCost()
	{
	}

	[Token(Token = "0x6000833")]
	[Address(RVA = "0x9CE114", Offset = "0x9CE114", VA = "0x9CE114")]
	static RefSandLvCost()
	{
		// Runs once before the class is first used, so the map exists when GetRef is first called.
		cacheMap = new Dictionary<int, RefSandLvCost>();
	}
}
