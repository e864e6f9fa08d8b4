using UnityEngine;

public class ResourceManager : Singleton<ResourceManager>
{
	/// <summary>
	/// The sprite at Resources/&lt;path&gt;.
	/// </summary>
	public Sprite LoadSprite(string path)
	{
		return Resources.Load<Sprite>(path);
	}
}
