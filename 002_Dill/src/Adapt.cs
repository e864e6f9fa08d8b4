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

	/// <summary>
	/// Tablets (long side under 1.5 times the short one) take ipadScale, notched phones (over 2
	/// times) iphoneXScale, each with its offset; other screens take baseScale.
	/// </summary>
	private void Awake()
	{
		rt = GetComponent<RectTransform>();
		float ratio = (float)Mathf.Max(Screen.width, Screen.height) / Mathf.Min(Screen.width, Screen.height);
		if (ratio < 1.5f)
		{
			rt.localScale = Vector3.one * ipadScale;
			rt.localPosition += ipadOffsetPos;
		}
		else if (ratio > 2f)
		{
			rt.localScale = Vector3.one * iphoneXScale;
			rt.localPosition += iphoneXOffsetPos;
		}
		else
		{
			rt.localScale = Vector3.one * baseScale;
		}
	}
}
