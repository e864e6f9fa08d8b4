// Stand-in for UnityEngine.EventSystems.EventSystem: the UI input dispatcher (declared only; taps
// are sent by Engine.Click).
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }
}
