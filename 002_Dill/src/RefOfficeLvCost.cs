/*
 * Loads one row of the office level table into a RefOfficeLvCost. The row is read by its "Lv"
 * column and holds four doubles: a brick price, a truck speed, a forklift speed and a cost. Lv is
 * parsed as an integer. The doubles use NumberStyles.Float and the invariant culture, so decimal
 * text reads the same on any machine locale. Problems go to
 * RefTableManager.Instance.CheckDataError, and lookups go through GetRef and the static cacheMap.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

public class RefOfficeLvCost : RefBase
{
	/// <summary>
	/// A single static map for this class, passed to GetRefContent on every GetRef call.
	/// </summary>
	public static Dictionary<int, RefOfficeLvCost> cacheMap = new Dictionary<int, RefOfficeLvCost>();

	public int Lv;

	public double BrickPrice;

	public double TruckSpeed;

	public double ForkliftSpeed;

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
			// Lv is trimmed and then parsed with the default Int32.TryParse, so "2.0" fails and
			// leaves Lv unchanged.
			if(Int32.TryParse(LvString.Trim(), out var LvValue))
			{
			    Lv = (System.Int32)LvValue;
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

		if(_value.TryGetValue("BrickPrice", out var BrickPriceString))
		{
			// The invariant culture with NumberStyles.Float accepts "12.5" and "1.2e2" (which
			// gives 120), but rejects "1,200" because thousands separators are not allowed.
			if(Double.TryParse(BrickPriceString.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var BrickPriceValue))
			{
			    BrickPrice = (System.Double)BrickPriceValue;
                // BrickPrice is compared with 0 exactly. "0.00" is reported on checked lines above
                // 10000, while "0.01" passes.
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && BrickPrice == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "BrickPrice");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "BrickPrice");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "BrickPrice", " not found in xml");
		}

		if(_value.TryGetValue("TruckSpeed", out var TruckSpeedString))
		{
			// TruckSpeed and ForkliftSpeed are read by separate identical blocks, so one bad cell
			// does not affect the other.
			if(Double.TryParse(TruckSpeedString.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var TruckSpeedValue))
			{
			    TruckSpeed = (System.Double)TruckSpeedValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && TruckSpeed == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "TruckSpeed");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "TruckSpeed");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "TruckSpeed", " not found in xml");
		}

		if(_value.TryGetValue("ForkliftSpeed", out var ForkliftSpeedString))
		{
			if(Double.TryParse(ForkliftSpeedString.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var ForkliftSpeedValue))
			{
			    ForkliftSpeed = (System.Double)ForkliftSpeedValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && ForkliftSpeed == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ForkliftSpeed");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ForkliftSpeed");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ForkliftSpeed", " not found in xml");
		}

		if(_value.TryGetValue("cost", out var costString))
		{
			// The key is the lower-case "cost", and the same string is used in its error reports.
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

	    // This runs after all five columns, whether or not any of them was reported.
	    RefTableManager.Instance.RecordUnusedKey(type.Name, _value);
	}

	/// <summary>
	/// Forwards itemID with this class's cacheMap to RefTableManager.GetRefContent.
	/// </summary>
	public static RefOfficeLvCost GetRef(int itemID)
	{
		return RefTableManager.GetRefContent<RefOfficeLvCost>(itemID, cacheMap);
	}
}
