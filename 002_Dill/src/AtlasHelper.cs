using UnityEngine;

/// <summary>
/// Sprites by atlas and name; art is not drawn, so each is a blank placeholder of that name.
/// </summary>
public class AtlasHelper
{
    public Sprite GetSprite(string atlas, string spriteName)
    {
        return new Sprite { name = atlas + "/" + spriteName };
    }
}
