using UnityEngine;

/// <summary>
/// Loads art by its Resources path.
/// </summary>
public class ResourceManager : Singleton<ResourceManager>
{
	public Sprite GetSprite(string name)
	{
		return Resources.Load<Sprite>(name);
	}

	/// <summary>
	/// The sprite at Resources/&lt;path&gt;.
	/// </summary>
	public Sprite LoadSprite(string path)
	{
		return Resources.Load<Sprite>(path);
	}
}
