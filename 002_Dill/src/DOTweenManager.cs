using UnityEngine;

/// <summary>
/// Shared UI tweens.
/// </summary>
public class DOTweenManager : MonoSingleton<DOTweenManager>
{
	/// <summary>
	/// Brings a popped element back to its normal scale. No tween package is in the build yet, so
	/// it is set at once.
	/// </summary>
	public void SetScale(Transform tr)
	{
		tr.localScale = Vector3.one;
	}
}
