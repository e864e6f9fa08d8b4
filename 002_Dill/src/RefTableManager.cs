/*
 * Loads every reference table and collects the problems found while reading them. LoadAll empties
 * the error list, then hands each row class's cacheMap to LoadGeneric in a fixed order.
 * CheckDataError adds each reported error to that list and logs it, and RecordUnusedKey warns
 * about columns that no row class field matches. The NameEnumMaps are built when the manager is
 * made, and GetRefContent looks a row up by id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Loads every reference table from Resources/Tables/&lt;RefClass&gt;.txt and looks rows up.
/// Enum cells are read by member name through the NameEnumMaps.
/// </summary>
public class RefTableManager : BaseRefDataMgr<RefTableManager>
{
	public bool isNeedCheck = true;

	public readonly List<string> errors = new List<string>();

	/// <summary>
	/// Maps a table's type name to the columns already warned about, so each unmatched column is
	/// warned about once per table and not once per row.
	/// </summary>
	private readonly Dictionary<string, HashSet<string>> unusedKeyDic = new Dictionary<string, HashSet<string>>();

	public Dictionary<string, AutoAreaDataType> AutoAreaDataTypeNameEnumMap = NameEnumMap<AutoAreaDataType>();
	public Dictionary<string, ChestRarity> ChestRarityNameEnumMap = NameEnumMap<ChestRarity>();
	public Dictionary<string, MachineDataType> MachineDataTypeNameEnumMap = NameEnumMap<MachineDataType>();
	public Dictionary<string, ManagerCardType> ManagerCardTypeNameEnumMap = NameEnumMap<ManagerCardType>();
	public Dictionary<string, ManagerCardRarity> ManagerCardRarityNameEnumMap = NameEnumMap<ManagerCardRarity>();
	public Dictionary<string, ManagerCardSkill> ManagerCardSkillNameEnumMap = NameEnumMap<ManagerCardSkill>();
	public Dictionary<string, MissionType> MissionTypeNameEnumMap = NameEnumMap<MissionType>();
	public Dictionary<string, MissionMethod> MissionMethodNameEnumMap = NameEnumMap<MissionMethod>();
	public Dictionary<string, RewardType> RewardTypeNameEnumMap = NameEnumMap<RewardType>();
	public Dictionary<string, OfficeDataType> OfficeDataTypeNameEnumMap = NameEnumMap<OfficeDataType>();
	public Dictionary<string, ResearchArea> ResearchAreaNameEnumMap = NameEnumMap<ResearchArea>();
	public Dictionary<string, ResearchType> ResearchTypeNameEnumMap = NameEnumMap<ResearchType>();
	public Dictionary<string, SandDataType> SandDataTypeNameEnumMap = NameEnumMap<SandDataType>();
	public Dictionary<string, WorldType> WorldTypeNameEnumMap = NameEnumMap<WorldType>();

	/// <summary>
	/// Keys are each member's ToString and are matched case-sensitively; for example, enum { A, B }
	/// gives { "A" → A, "B" → B }.
	/// </summary>
	private static Dictionary<string, TEnum> NameEnumMap<TEnum>() where TEnum : struct, Enum
	{
		Dictionary<string, TEnum> map = new Dictionary<string, TEnum>();
		foreach (TEnum value in Enum.GetValues(typeof(TEnum)))
			map[value.ToString()] = value;
		return map;
	}

	/// <summary>
	/// True while a table is still being read.
	/// </summary>
	public static bool IsLoading
	{
		// Stays true for as long as pendings is above zero.
		get { return pendings > 0; }
	}

	public void LoadAll()
	{
		// Emptying the list first makes the errors after a reload belong to that load alone.
		errors.Clear();
		LoadGeneric(RefAutoArea.cacheMap);
		LoadGeneric(RefAutoAreaLvCost.cacheMap);
		LoadGeneric(RefChest.cacheMap);
		LoadGeneric(RefMachine.cacheMap);
		LoadGeneric(RefMachineLvCost.cacheMap);
		LoadGeneric(RefManagerCard.cacheMap);
		LoadGeneric(RefManagerCardLv.cacheMap);
		LoadGeneric(RefManagerCardSkill.cacheMap);
		LoadGeneric(RefMission.cacheMap);
		LoadGeneric(RefOffice.cacheMap);
		LoadGeneric(RefOfficeLvCost.cacheMap);
		LoadGeneric(RefResearch.cacheMap);
		LoadGeneric(RefSand.cacheMap);
		LoadGeneric(RefSandLvCost.cacheMap);
		LoadGeneric(RefWorld.cacheMap);
	}

	public void CheckDataError(string _row, string _type, int _line, string _key, string _msg = " is wrong")
	{
		string error = _type + " line " + _line + ": " + _key + _msg + " (" + _row + ")";
		errors.Add(error);
		Debug.LogError(error);
	}

	/// <summary>
	/// Reports, once per table, each column that the row class has no field for.
	/// </summary>
	public void RecordUnusedKey(string _typeName, Dictionary<string, string> _value)
	{
		if (!unusedKeyDic.TryGetValue(_typeName, out HashSet<string> reported))
			unusedKeyDic[_typeName] = reported = new HashSet<string>();
		// The name must be one Type.GetType resolves, such as a row class of this assembly with no
		// namespace, because the result is used directly.
		Type type = Type.GetType(_typeName);
		foreach (string key in _value.Keys)
		{
			// Only public instance fields count, matched case-sensitively. reported.Add runs only
			// for a missing field and returns false for a key already warned about.
			if (type.GetField(key, BindingFlags.Instance | BindingFlags.Public) == null && reported.Add(key))
				Debug.LogWarning(_typeName + ": column " + key + " is not used");
		}
	}

	public static T GetRefContent<T>(int _id, Dictionary<int, T> _cacheMap) where T : RefBase
	{
		// When the id is absent, value keeps its default, so the caller gets null.
		_cacheMap.TryGetValue(_id, out T value);
		return value;
	}
}
