using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Sits on the UI root of the scene and opens windows: a window is made from its prefab under
/// the layer's object the first time it is opened and reused after that.
/// </summary>
public class UIManager : SingletonMonoBehavior<UIManager>
{
	private readonly Dictionary<string, BaseWindow> windows = new Dictionary<string, BaseWindow>();

	/// <summary>
	/// The window gets path, layer and args as its mArgs.
	/// </summary>
	public void Open(string path, LayerEnum layer = LayerEnum.WindowLayer, params object[] args)
	{
		if (!windows.TryGetValue(path, out BaseWindow window) || !window)
		{
			GameObject prefab = Resources.Load<GameObject>(path);
			GameObject go = Instantiate(prefab, transform.Find(layer.ToString()));
			go.name = prefab.name;
			window = go.GetComponent<BaseWindow>();
			windows[path] = window;
		}
		window.Open(new object[] { path, layer }.Concat(args).ToArray());
	}

	/// <summary>
	/// Layers of the UI root that effects draw in; each is a child of the root of the same name.
	/// </summary>
	public enum ELayerOrder
	{
		FlyIconLayer
	}

	public AtlasHelper _AtlasHelper = new AtlasHelper();

	/// <summary>
	/// Shows or hides a screen-wide UI piece: the root's child of the type's name.
	/// </summary>
	public void ShowUI(UIType type, bool show)
	{
		transform.Find(type.ToString())?.gameObject.SetActive(show);
	}

	public Transform GetLayerTransform(ELayerOrder layer)
	{
		return transform.Find(layer.ToString());
	}
}
