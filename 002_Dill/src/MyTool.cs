using UnityEngine;

public static class MyTool
{
	/// <summary>
	/// The first object named name anywhere below _go (depth first); null when there is none.
	/// </summary>
	public static GameObject FindChildGameObject(GameObject _go, string name)
	{
		foreach (Transform child in _go.transform)
		{
			if (child.name == name)
				return child.gameObject;
			GameObject found = FindChildGameObject(child.gameObject, name);
			if (found != null)
				return found;
		}
		return null;
	}
}
