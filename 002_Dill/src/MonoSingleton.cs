using UnityEngine;

/// <summary>
/// A component singleton made on first use, on its own object kept across scenes.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				instance = go.AddComponent<T>();
			}
			return instance;
		}
	}
}
