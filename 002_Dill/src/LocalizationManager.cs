using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Puts the text of a key into a label. The game ships no translation table, so a key shows as
/// itself.
/// </summary>
public class LocalizationManager : MonoBehaviour
{
	public void SetLanguage(Text text, string key)
	{
		text.text = key;
	}
}
