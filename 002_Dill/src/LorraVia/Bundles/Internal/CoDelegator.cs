/*
 * Lets code that has no MonoBehaviour of its own start and stop Unity coroutines through static
 * calls, which all run on the CoDelegator instance found in Awake, so one must be in a loaded
 * scene and already awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace LorraVia.Bundles.Internal
{
    public class CoDelegator : SingletonMonoBehavior<CoDelegator>
    {
        public static Coroutine Coroutine(IEnumerator routine)
        {
            return CoDelegator.Instance.StartCoroutine(routine);
        }

        /// <summary>
        /// The enumerator passed here must be the same object that was passed to Coroutine.
        /// </summary>
        public static void StopCoroutineEx(IEnumerator routine)
        {
            CoDelegator.Instance.StopCoroutine(routine);
        }

        public static void StopCoroutineEx(Coroutine routine)
        {
            CoDelegator.Instance.StopCoroutine(routine);
        }
        
        public static void StopCoroutineEx(string _routine)
        {
            CoDelegator.Instance.StopCoroutine(_routine);
        }
    }
}
