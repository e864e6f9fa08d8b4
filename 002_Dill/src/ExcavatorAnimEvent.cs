/*
 * Passes each animation event's integer to the assigned handler, if any.
 */
using UnityEngine;

public class ExcavatorAnimEvent : MonoBehaviour
{
    public System.Action<int> eventAction;

    public void AnimEvent(int value)
    {
        eventAction?.Invoke(value);
    }
}
