// Stand-in for Unity's UI components: a click on a Button fires onClick when it is interactable;
// an Image is a blank placeholder that only shows or hides with its object; a Text shows its text.
// Layout (VerticalLayoutGroup) and looks (Shadow) keep their values and draw nothing.
// Images, texts and shadows keep the sprite, colors and fill set on them.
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
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1f;

        /// <summary>Sizes the image to its sprite: nothing is laid out here.</summary>
        public void SetNativeSize()
        {
        }

        internal override string Describe()
        {
            return "[image]";
        }
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = Color.white;
        /// <summary>Nothing is laid out: a width of 10 a character.</summary>
        public float preferredWidth { get { return text.Length * 10f; } }

        internal override string Describe()
        {
            return "\"" + text + "\"";
        }
    }

    public class VerticalLayoutGroup : MonoBehaviour
    {
        public float spacing;
    }

    public class Shadow : MonoBehaviour
    {
        public Color effectColor;
    }
}
