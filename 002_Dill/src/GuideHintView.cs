using System;
using UnityEngine;

/// <summary>
/// A plain class rather than a MonoBehaviour, so it is never added to a GameObject as a component.
/// </summary>
public class GuideHintView
{
	public void Show()
	{
	}

	/// <summary>
	/// Callers that pass nothing get click as false.
	/// </summary>
	public void Hide(bool click = false)
	{
	}

	public int Index;

	public Transform goTr;

	public Action action;
}
