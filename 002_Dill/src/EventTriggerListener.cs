/*
 * Forwards pointer press, release and drag on an object to delegates assigned at run time; Get
 * attaches the component at most once per object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Hands an object's pointer press, release and drag to the delegates set on it.
/// </summary>
public class EventTriggerListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
	public delegate void VoidDelegate(BaseEventData eventData);

	public VoidDelegate onDown;

	public VoidDelegate onUp;

	public VoidDelegate onDrag;

	/// <summary>
	/// Returns the object's existing listener when it has one, so repeated Get calls share its
	/// delegates instead of stacking components.
	/// </summary>
	public static EventTriggerListener Get(GameObject go)
	{
		EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
		return listener != null ? listener : go.AddComponent<EventTriggerListener>();
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if (onDown != null)
			onDown(eventData);
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if (onUp != null)
			onUp(eventData);
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (onDrag != null)
			onDrag(eventData);
	}
}
