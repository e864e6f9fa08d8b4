using System;
using UnityEngine;

/// <summary>
/// Flies a reward's coins from a point to a target on the screen; the coins are credited as they land.
/// </summary>
public class FlyRewardProxy : MonoBehaviour
{
	public void PlayFlyReward(Vector3 from, int amount, Vector3 offset, Action onEnd, Transform target)
	{
		GainCoinCtrl.Instance.ShowFlyEffect(amount, from + offset, target.position);
		if (onEnd != null)
			onEnd();
	}
}
