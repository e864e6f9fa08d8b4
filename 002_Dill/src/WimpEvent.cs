using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Delayed actions, run on the game's coroutine host.
/// </summary>
public class WimpEvent
{
    public void PushEvent(float delay, Action action)
    {
        CoDelegator.Coroutine(Delay(delay, action));
    }

    private IEnumerator Delay(float delay, Action action)
    {
        yield return new WaitForSeconds(delay);
        action();
    }
}
