using UnityEngine;

public class RotateProxy : MonoBehaviour
{
	[SerializeField]
	[Header("速度")]
	public Vector3 speed;

	private void Update()
	{
		// Scaling by deltaTime makes speed degrees per second regardless of frame rate.
		base.transform.Rotate(this.speed * Time.deltaTime);
	}
}
