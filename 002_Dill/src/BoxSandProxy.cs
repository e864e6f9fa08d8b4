/*
 * Moves and scales an object between a min pose and a max pose from a progress value, and each
 * half of the progress range runs t from 0 to 1 again.
 */
using UnityEngine;

public class BoxSandProxy : MonoBehaviour
{
  public Vector3 minPos;
  public Vector3 minScale;
  public Vector3 maxPos;
  public Vector3 maxScale;

  public void SetProgress(float progress)
  {
    // Example: progress 0.25 and 0.75 both give t 0.5. Vector3.Lerp clamps t, so a progress above
    // 1 gives maxPos.
    float t = progress <= 0.5f ? progress / 0.5f : (progress - 0.5f) / 0.5f;
    this.transform.localPosition = Vector3.Lerp(this.minPos, this.maxPos, t);
    Transform transform = this.gameObject.transform;
    Vector3 localScale = this.transform.localScale;
    double x = (double) localScale.x;
    localScale = this.transform.localScale;
    double y = (double) localScale.y;
    double z = (double) Mathf.Lerp(this.minScale.z, this.maxScale.z, t);
    Vector3 vector3 = new Vector3((float) x, (float) y, (float) z);
    transform.localScale = vector3;
    // Past 0.5 only the scale's z follows t. At or below 0.5, the whole scale is set between
    // minScale and maxScale.
    if ((double) progress > 0.5)
      return;
    this.transform.localScale = Vector3.Lerp(this.minScale, this.maxScale, t);
  }
}
