/*
 * Exposes one scene component of type T statically.
 */
using UnityEngine;

public class SingletonMonoBehavior<T> : MonoBehaviour where T: MonoBehaviour
{
	private static T _Instance;
    public static T Instance {
        get {
            return _Instance;
        }
    }

	protected virtual void Awake() {
		// Takes the first T found, not necessarily this object.
		SingletonMonoBehavior<T>._Instance = MonoBehaviour.FindObjectOfType<T>();
	}
}
