using UnityEngine;

/// <summary>
/// Loads the game's sprites by name from Resources.
/// </summary>
public class ResourceManager : Singleton<ResourceManager>
{
	public Sprite GetSprite(string name)
	{
		return Resources.Load<Sprite>(name);
	}
}
