using System;
using UnityEngine;

/// <summary>
/// A plain class rather than a MonoBehaviour, so it is never added to a GameObject as a component.
/// </summary>
public class GuideHintView
{
	/// <summary>
	/// goTr is the hint's own object, placed over its target by the owner.
	/// </summary>
	public void Show()
	{
		goTr.gameObject.SetActive(true);
	}

	/// <summary>
	/// Callers that pass nothing get click as false; a hint hidden by a click runs its action.
	/// </summary>
	public void Hide(bool click = false)
	{
		goTr.gameObject.SetActive(false);
		if (click && action != null)
		{
			action();
		}
	}

	public int Index;

	public Transform goTr;

	public Action action;
}
