using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BaseRefDataMgr<T> : Singleton<T> where T : ISingleton, new()
{
	/// <summary>
	/// The static field is in a generic class, so each T keeps its own count.
	/// </summary>
	protected static int pendings;

	/// <summary>
	/// TValue must derive from RefBase. Callers pass the table to be filled.
	/// </summary>
	protected static IEnumerator Co_LoadGeneric<TKey, TValue>(Dictionary<TKey, TValue> _table) where TValue : RefBase {
        return default;
    }

    public static void LoadGeneric<TKey, TValue>(Dictionary<TKey, TValue> _table) where TValue : RefBase {
    }

    private static object ParseValue(string _value, Type _type) {
        return default;
    }

    public BaseRefDataMgr() {
    }
}
