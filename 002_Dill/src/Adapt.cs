using UnityEngine;

/// <summary>
/// Per-device scale factors and position offsets for tablets and notched phones, set in the
/// inspector.
/// </summary>
public class Adapt : MonoBehaviour
{
	public float ipadScale;
	/// <summary>
	/// Applies to notched phones; ipadScale and baseScale cover the other device classes.
	/// </summary>
	public float iphoneXScale;
	public float baseScale;
	public Vector3 iphoneXOffsetPos;
	public Vector3 ipadOffsetPos;
	private RectTransform rt;

	private void Awake()
	{
	}
}
