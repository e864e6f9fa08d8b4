/*
 * Spins the environment-map reflection of a TextMeshPro object by writing a time-based rotation
 * into its font material every frame, while the object's own transform is reset to no rotation.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class EnvMapAnimator : MonoBehaviour
{
	public Vector3 RotationSpeeds;

	private TMP_Text m_textMeshPro;

	private Material m_material;

	private void Awake()
	{
		this.m_textMeshPro = base.GetComponent<TMP_Text>();
		base.StartCoroutine(this.Start());
	}

	private IEnumerator Start()
	{
		TMP_Text textMeshPro = this.m_textMeshPro;
		if (textMeshPro == null)
		{
			// Without a text component there is no material to drive, so the loop never starts.
			yield break;
		}
		textMeshPro.ForceMeshUpdate(false, false);
		base.transform.rotation = Quaternion.identity;
		this.m_material = this.m_textMeshPro.fontMaterial;
		// The angle is absolute: each speed in degrees per second is multiplied by the elapsed
		// time, so speeds (0, 30, 0) at Time.time 2 give Euler(0, 60, 0).
		Quaternion quaternion = Quaternion.Euler(this.RotationSpeeds.x * Time.time, this.RotationSpeeds.y * Time.time, this.RotationSpeeds.z * Time.time);
		this.m_material.SetVector("_EnvMatrixRotation", new Vector4(quaternion.x, quaternion.y, quaternion.z, quaternion.w));
		this.m_textMeshPro.ForceMeshUpdate(false, false);
		for (;;)
		{
			Quaternion quaternion2 = Quaternion.Euler(this.RotationSpeeds.x * Time.time, this.RotationSpeeds.y * Time.time, this.RotationSpeeds.z * Time.time);
			this.m_material.SetVector("_EnvMatrixRotation", new Vector4(quaternion2.x, quaternion2.y, quaternion2.z, quaternion2.w));
			yield return null;
		}
	}
}
