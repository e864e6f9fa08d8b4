using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of every window. UIManager makes a window from its prefab once and opens it; InitCtrl runs
/// before the first open only, then OnPreOpen, InitMsg and OnOpen run on every open, and
/// OnPreClose, ClearMsg and OnClose on every close. A closed window stays under the UI root,
/// hidden.
/// </summary>
public abstract class BaseWindow : MonoBehaviour
{
	/// <summary>
	/// The arguments of the open call: path, layer, then whatever else the opener passed.
	/// </summary>
	protected object[] mArgs;

	private bool isInit;

	private bool isOpen;

	/// <summary>
	/// Opening a window that is already open closes it first, so each open is paired with a close.
	/// </summary>
	internal void Open(object[] args)
	{
		if (isOpen)
			Close();
		if (!isInit)
		{
			isInit = true;
			InitCtrl();
		}
		mArgs = args;
		isOpen = true;
		gameObject.SetActive(true);
		transform.SetAsLastSibling();
		OnPreOpen();
		InitMsg();
		OnOpen();
	}

	protected void Close()
	{
		if (!isOpen)
			return;
		isOpen = false;
		OnPreClose();
		ClearMsg();
		gameObject.SetActive(false);
		OnClose();
	}

	protected void CloseWindow()
	{
		Close();
	}

	protected void DoWindowClose()
	{
		Close();
	}

	protected virtual void InitCtrl()
	{
	}

	protected virtual void OnPreOpen()
	{
	}

	protected virtual void OnOpen()
	{
	}

	protected virtual void OnPreClose()
	{
	}

	protected virtual void OnClose()
	{
	}

	protected virtual void InitMsg()
	{
	}

	protected virtual void ClearMsg()
	{
	}

	/// <summary>
	/// Calls onClick with the button's object whenever the button at that path below the window is
	/// clicked.
	/// </summary>
	protected void AddButtonClickListener(string path, Action<GameObject> onClick)
	{
		GameObject target = transform.Find(path).gameObject;
		target.GetComponent<Button>().onClick.AddListener(() => onClick(target));
	}

	protected void ShowUIElementWrapper(string path, bool show)
	{
		transform.Find(path).gameObject.SetActive(show);
	}

	/// <summary>
	/// Makes a copy of the prefab Resources/&lt;path&gt; under the window.
	/// </summary>
	protected GameObject LoadPrefab(string path)
	{
		return Instantiate(Resources.Load<GameObject>(path), transform);
	}
}
