using System.Collections;
using UnityEngine;

/// <summary>
/// Each subclass type gets its own static Instance, because the base is generic over T.
/// </summary>
public class CoDelegator : SingletonMonoBehavior<CoDelegator>
{
	/// <summary>
	/// Returns null as written, so the result cannot be used to identify the routine later.
	/// </summary>
	public static Coroutine Coroutine(IEnumerator routine) {
        return null;
    }

    public static void StopCoroutineEx(IEnumerator routine) {
    }

    public static void StopCoroutineEx(Coroutine routine) {
    }

    public static void StopCoroutineEx(string _routine) {
    }
}
