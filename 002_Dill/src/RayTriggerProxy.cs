using UnityEngine;
using DG.Tweening;

public class RayTriggerProxy: MonoBehaviour
{
    /// <summary>
    /// Unity calls this only when press and release land on the same collider: a tap on a random
    /// reward.
    /// </summary>
    private void OnMouseUpAsButton()
    {
        Debug.LogError("点击..." + gameObject.name);
        RandomRewardCtrl.Instance.HitReward(gameObject);
    }
}
