using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Short forms the windows use to show, hide, clear and copy their objects.
/// </summary>
public static class UIExtension
{
	public static void OnClickAddListener(this Button button, UnityEngine.Events.UnityAction call)
	{
		button.onClick.AddListener(call);
	}

	public static void PopUp(this GameObject go)
	{
		go.SetActive(true);
	}

	public static void PopDown(this GameObject go)
	{
		go.SetActive(false);
	}

	public static void go(this Image image)
	{
		image.gameObject.SetActive(true);
	}

	public static void gone(this Image image)
	{
		image.gameObject.SetActive(false);
	}

	public static RectTransform GetRectTransform(this GameObject go)
	{
		return go.GetComponent<RectTransform>();
	}

	public static RectTransform GetRectTransform(this Image image)
	{
		return image.GetComponent<RectTransform>();
	}

	/// <summary>
	/// Destroys every child of the object.
	/// </summary>
	public static void ClearChild(this GameObject go)
	{
		for (int i = go.transform.childCount - 1; i >= 0; i--)
			Object.Destroy(go.transform.GetChild(i).gameObject);
	}

	/// <summary>
	/// A copy of the prefab under this transform, shown.
	/// </summary>
	public static GameObject InstantiateToTr(this Transform parent, Transform prefab)
	{
		GameObject go = Object.Instantiate(prefab, parent).gameObject;
		go.SetActive(true);
		return go;
	}

	public static Button GetButton(this Transform tr, string path)
	{
		return tr.Find(path).GetComponent<Button>();
	}

	public static Text GetText(this Transform tr, string path)
	{
		return tr.Find(path).GetComponent<Text>();
	}

	public static Image GetImage(this Transform tr, string path)
	{
		return tr.Find(path).GetComponent<Image>();
	}
}
