/*
 * Loads tab-separated text tables from Resources into keyed dictionaries of row objects.
 * LoadGeneric clears the table and counts a pending load. Co_LoadGeneric turns each non-blank line
 * into a header-to-cell map, lets a new row object read it, parses the row's key through
 * ParseValue and stores the row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BaseRefDataMgr<T> : Singleton<T> where T : ISingleton, new()
{
	/// <summary>
	/// Counts loads that have started but not finished. As a static of a generic class, each closed
	/// T keeps its own count.
	/// </summary>
	protected static int pendings;

	protected static IEnumerator Co_LoadGeneric<TKey, TValue>(Dictionary<TKey, TValue> _table) where TValue : RefBase {
        try {
            // The file is named after the row class: Tables/RefMachine.txt holds RefMachine rows,
            // tab-separated, the first line naming the fields.
            TextAsset asset = Resources.Load<TextAsset>("Tables/" + typeof(TValue).Name);
            string[] lines = asset.text.Replace("\r", "").Split('\n');
            string[] columns = lines[0].Split('\t');
            for (int line = 1; line < lines.Length; line++) {
                if (lines[line].Trim().Length == 0)
                    continue;
                string[] cells = lines[line].Split('\t');
                Dictionary<string, string> row = new Dictionary<string, string>();
                // Cells pair with headers only up to the shorter list, so extra cells are dropped
                // and a short line leaves later fields absent.
                for (int i = 0; i < columns.Length && i < cells.Length; i++)
                    row[columns[i].Trim()] = cells[i];
                TValue value = (TValue)Activator.CreateInstance(typeof(TValue));
                value.LoadByLine(row, line + 1);
                // A row whose key column is missing is skipped, after LoadByLine has already run.
                if (!row.TryGetValue(value.GetFirstKeyName(), out string key))
                    continue;
                try {
                    // A later row with the same key overwrites the earlier one. A key like "abc"
                    // for an int table is reported instead of stored.
                    _table[(TKey)ParseValue(key, typeof(TKey))] = value;
                }
                catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException) {
                    RefTableManager.Instance.CheckDataError(row.ToCommonString(), typeof(TValue).ToString(), line + 1, value.GetFirstKeyName(), " is not a key");
                }
            }
        }
        finally {
            pendings--;
        }
        yield break;
    }

    public static void LoadGeneric<TKey, TValue>(Dictionary<TKey, TValue> _table) where TValue : RefBase {
        pendings++;
        _table.Clear();
        CoDelegator.Coroutine(Co_LoadGeneric(_table));
    }

    private static object ParseValue(string _value, Type _type) {
        if (_type == typeof(string))
            return _value;
        if (_type.IsEnum)
            return Enum.Parse(_type, _value.Trim());
        return Convert.ChangeType(_value.Trim(), _type, System.Globalization.CultureInfo.InvariantCulture);
    }

    public BaseRefDataMgr() {
    }
}
