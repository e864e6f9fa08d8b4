// Stand-in for Unity's UI components: a click on a Button fires onClick when it is interactable;
// an Image is a blank placeholder that only shows or hides with its object.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled && interactable) onClick.Invoke();
        }

        internal override string Describe()
        {
            return interactable ? "[button]" : "[button, disabled]";
        }

        internal override void OnCloned()
        {
            onClick = new ButtonClickedEvent();
        }
    }

    public class Image : MonoBehaviour
    {
        internal override string Describe()
        {
            return "[image]";
        }
    }
}
