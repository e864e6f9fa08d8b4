/*
 * Loads one row of a per-level table into a RefMachineLvCost. The row is read by its "Lv" column
 * and holds seven double values: forklift capacity and count, three station capacities, a product
 * speed and a cost. Level comes in as an integer, and every other column goes through
 * Double.TryParse with NumberStyles.Float and the invariant culture, so the same text gives the
 * same number on any machine locale. Problems are reported through
 * RefTableManager.Instance.CheckDataError. Lookups go through GetRef and the static cacheMap.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

public class RefMachineLvCost : RefBase
{
	/// <summary>
	/// One static map per class, shared by all callers of GetRef for this table.
	/// </summary>
	public static Dictionary<int, RefMachineLvCost> cacheMap = new Dictionary<int, RefMachineLvCost>();

	public int Lv;

	public double ForkliftCapacity;

	public double ForkliftCount;

	public double Station1Capacity;

	public double Station2Capacity;

	public double Station3Capacity;

	public double ProductSpeed;

	public double cost;

	/// <summary>
	/// Unlike the tables whose first column is "Index", this one starts from "Lv", and that is what
	/// this method reports.
	/// </summary>
	public override string GetFirstKeyName()
	{
		return "Lv";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		var type = GetType();
		
		if(_value.TryGetValue("Lv", out var LvString))
		{
			// Lv uses the default Int32.TryParse after trimming, so "3" works but "3.0" fails and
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

		if(_value.TryGetValue("ForkliftCapacity", out var ForkliftCapacityString))
		{
			// NumberStyles.Float with InvariantCulture accepts a leading sign, a dot as the
			// decimal point and an exponent, so "1.5" gives 1.5 and "1e3" gives 1000. It does not
			// accept thousands separators, so "1,000" fails, and a comma decimal such as "1,5"
			// fails as well.
			if(Double.TryParse(ForkliftCapacityString.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var ForkliftCapacityValue))
			{
			    ForkliftCapacity = (System.Double)ForkliftCapacityValue;
                // The comparison with 0 is exact. "0", "0.0" and "-0" are all flagged on checked
                // lines above 10000, but "0.0001" is not.
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && ForkliftCapacity == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ForkliftCapacity");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ForkliftCapacity");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ForkliftCapacity", " not found in xml");
		}

		if(_value.TryGetValue("ForkliftCount", out var ForkliftCountString))
		{
			// ForkliftCount is parsed as a double like the other columns, so a fractional value
			// such as "2.5" is accepted and stored.
			if(Double.TryParse(ForkliftCountString.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var ForkliftCountValue))
			{
			    ForkliftCount = (System.Double)ForkliftCountValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && ForkliftCount == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ForkliftCount");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ForkliftCount");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ForkliftCount", " not found in xml");
		}

		// The three station capacities are read by identical, independent blocks. A failure in one
		// does not stop the others from loading.
		if(_value.TryGetValue("Station1Capacity", out var Station1CapacityString))
		{
			if(Double.TryParse(Station1CapacityString.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var Station1CapacityValue))
			{
			    Station1Capacity = (System.Double)Station1CapacityValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && Station1Capacity == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Station1Capacity");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Station1Capacity");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Station1Capacity", " not found in xml");
		}

		if(_value.TryGetValue("Station2Capacity", out var Station2CapacityString))
		{
			if(Double.TryParse(Station2CapacityString.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var Station2CapacityValue))
			{
			    Station2Capacity = (System.Double)Station2CapacityValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && Station2Capacity == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Station2Capacity");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Station2Capacity");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Station2Capacity", " not found in xml");
		}

		if(_value.TryGetValue("Station3Capacity", out var Station3CapacityString))
		{
			if(Double.TryParse(Station3CapacityString.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var Station3CapacityValue))
			{
			    Station3Capacity = (System.Double)Station3CapacityValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && Station3Capacity == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Station3Capacity");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Station3Capacity");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "Station3Capacity", " not found in xml");
		}

		if(_value.TryGetValue("ProductSpeed", out var ProductSpeedString))
		{
			if(Double.TryParse(ProductSpeedString.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var ProductSpeedValue))
			{
			    ProductSpeed = (System.Double)ProductSpeedValue;
                if (RefTableManager.Instance.isNeedCheck == true && _line > 10000 && ProductSpeed == 0)
                    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ProductSpeed");
			}
			else
			{
			    if(RefTableManager.Instance.isNeedCheck == true && _line > 10000)
				    RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ProductSpeed");
			}
		}
		else
		{
			RefTableManager.Instance.CheckDataError(_value.ToCommonString(), type.ToString(), _line, "ProductSpeed", " not found in xml");
		}

		// This column's key is the lower-case "cost", matching the field name, and the same string
		// appears in its error reports.
		if(_value.TryGetValue("cost", out var costString))
		{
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

	    // This runs after all eight columns, whether or not any of them produced an error report.
	    RefTableManager.Instance.RecordUnusedKey(type.Name, _value);
	}

	/// <summary>
	/// Forwards itemID and this class's cacheMap to RefTableManager.GetRefContent.
	/// </summary>
	public static RefMachineLvCost GetRef(int itemID)
	{
		return RefTableManager.GetRefContent<RefMachineLvCost>(itemID, cacheMap);
	}
}
