using DG.Tweening;
using UnityEngine;

/// <summary>
/// Shakes a transform for a time, then puts it back and returns to its pool.
/// </summary>
public class ShakeTransformProxy : MonoBehaviour
{
    public void Init(Transform target, float duration, float strength, TweenCallback callback)
    {
        Vector3 pos = target.localPosition;
        target.localPosition = pos + Vector3.up * strength;
        target.DOLocalMove(pos, duration).OnComplete(delegate
        {
            callback?.Invoke();
            ObjectHandler.RecycleDynamicObject("Prefab/Tools/ShakeTransformProxy", this);
        });
    }
}
