/*
 * Lets code without its own MonoBehaviour start and stop coroutines on the shared CoDelegator
 * instance, which must have run Awake first because Instance is null until then.
 */
using System.Collections;
using UnityEngine;

public class CoDelegator : SingletonMonoBehavior<CoDelegator>
{
	public static Coroutine Coroutine(IEnumerator routine) {
        return CoDelegator.Instance.StartCoroutine(routine);
    }

    public static void StopCoroutineEx(IEnumerator routine) {
        CoDelegator.Instance.StopCoroutine(routine);
    }

    public static void StopCoroutineEx(Coroutine routine) {
        CoDelegator.Instance.StopCoroutine(routine);
    }

    public static void StopCoroutineEx(string _routine) {
        CoDelegator.Instance.StopCoroutine(_routine);
    }
}
