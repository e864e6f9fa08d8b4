using UnityEngine;

public class RotateProxy : MonoBehaviour
{
	[SerializeField]
	[Header("速度")]
	public Vector3 speed;

	/// <summary>
	/// Readies a wheel: it turns about x at one turn a second unless a speed is set, and rests
	/// until started.
	/// </summary>
	public void InitProxy()
	{
		if (this.speed == Vector3.zero)
		{
			this.speed = new Vector3(360f, 0f, 0f);
		}
		base.enabled = false;
	}

	/// <summary>
	/// Starts turning from the given turn progress.
	/// </summary>
	public void StartProxy(float progress)
	{
		base.transform.localEulerAngles = this.speed * progress;
		base.enabled = true;
	}

	private void Update()
	{
		// Scaling by deltaTime makes speed degrees per second regardless of frame rate.
		base.transform.Rotate(this.speed * Time.deltaTime);
	}
}
