using UnityEngine;

/// <summary>
/// Shared UI tweens.
/// </summary>
public class DOTweenManager : MonoSingleton<DOTweenManager>
{
	/// <summary>
	/// Brings a popped element back to its normal scale, at once.
	/// </summary>
	public void SetScale(Transform tr)
	{
		tr.localScale = Vector3.one;
	}
}
