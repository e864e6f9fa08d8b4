/*
 * While scaling is switched on and the delay has run out, changes the object's uniform scale by
 * speed × deltaTime against a minimum and a maximum.
 */
using UnityEngine;

public class ScaleProxy : MonoBehaviour
{
	public float maxScale;

	public float minScale;

	public float speed;

	private float timer;

	private bool isScale;

	private Vector3 local;

	private void Awake()
	{
		this.local = base.transform.localScale;
	}

	private void Update()
	{
		if (this.isScale)
		{
			if (this.timer > 0f)
			{
				this.timer -= Time.deltaTime;
				return;
			}
			float num = this.speed * Time.deltaTime;
			// Only a scale at or past a bound is stepped one increment inward. Between the bounds,
			// the last stored value in local is applied again.
			if (base.transform.localScale.x >= this.maxScale)
			{
				this.local = base.transform.localScale - new Vector3(num, num, num);
			}
			else if (base.transform.localScale.x <= this.minScale)
			{
				this.local = base.transform.localScale + new Vector3(num, num, num);
			}
			base.transform.localScale = this.local;
		}
	}
}
