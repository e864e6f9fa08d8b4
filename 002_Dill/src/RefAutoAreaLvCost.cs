/*
 * Holds one row of the per-level auto-area table: a level key plus three decimal values for rig
 * speed, rig capacity and cost. LoadByLine takes each column from the key-to-text map, trims it
 * and parses it. A missing column is always reported to RefTableManager. A bad value, or a value
 * of zero, is reported only when checking is on and the row number is above 10000. GetRef finds a
 * row by Lv through the static cacheMap.
 */
using Newtonsoft.Json;

using System.Globalization;
using UnityEngine;
using System;
using System.Collections.Generic;

public class RefAutoAreaLvCost:RefBase
{
    /// <summary>
    /// Shared by every instance, and keyed by Lv when GetRef looks rows up.
    /// </summary>
    public static Dictionary<int , RefAutoAreaLvCost> cacheMap = new Dictionary<int , RefAutoAreaLvCost>();

	/// <summary>
	/// hashKey
	/// </summary>
	public int Lv;

	public double RigSpeed;

	public double RigCapacity;

	public double cost;

	
    public override string GetFirstKeyName()
    {
        return "Lv";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
		var type = GetType();
		
		if(_value.TryGetValue("Lv", out var LvString))
		{
			// The level is an integer, so text such as "2.0" fails to parse and Lv keeps its old
			// value.
			if(Int32.TryParse(LvString.Trim(), out var LvValue))
			{
			    Lv = (System.Int32)LvValue;
                // Level 0 is flagged as suspect, like zero in the other columns.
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

		if(_value.TryGetValue("RigSpeed", out var RigSpeedString))
		{
			// Parsing uses the invariant culture with NumberStyles.Float, so "1.5" and "1e3"
			// (1000) parse on any device locale, while "1,5" or a thousands separator fails.
			if(Double.TryParse(RigSpeedString.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var RigSpeedValue))
			{
			    RigSpeed = (System.Double)RigSpeedValue;
                // A zero speed is reported when checking applies. A negative value passes without
                // a report.
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && RigSpeed == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "RigSpeed");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "RigSpeed");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "RigSpeed", " not found in xml");
		}

		if(_value.TryGetValue("RigCapacity", out var RigCapacityString))
		{
			// Same parsing as RigSpeed, so decimal points must be dots whatever the locale.
			if(Double.TryParse(RigCapacityString.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var RigCapacityValue))
			{
			    RigCapacity = (System.Double)RigCapacityValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && RigCapacity == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "RigCapacity");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "RigCapacity");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "RigCapacity", " not found in xml");
		}

		if(_value.TryGetValue("cost", out var costString))
		{
			// The lowercase key "cost" must match the column header exactly, because dictionary
			// lookup is case-sensitive.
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

	    // Called once every column has been read, so the full row is passed on.
	    RefTableManager.Instance.RecordUnusedKey(type.Name, _value);
    }

    public static RefAutoAreaLvCost GetRef(int itemID)
    {
        return RefTableManager.GetRefContent<RefAutoAreaLvCost>(itemID, cacheMap);
    }
}
