// Stand-in for Unity's EventTrigger: lists of callbacks by pointer event; a tap (Engine.Click)
// calls the PointerClick entries.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public enum EventTriggerType
    {
        PointerEnter,
        PointerExit,
        PointerDown,
        PointerUp,
        PointerClick
    }

    public class EventTrigger : MonoBehaviour, IPointerClickHandler
    {
        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }

        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        /// <summary>
        /// Only PointerClick entries ever run; Unity's EventTrigger also dispatches enter, exit,
        /// down and up events.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            foreach (Entry entry in triggers.ToArray())
                if (entry.eventID == EventTriggerType.PointerClick)
                    entry.callback.Invoke(eventData);
        }
    }
}
