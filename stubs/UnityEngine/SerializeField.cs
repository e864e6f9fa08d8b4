// Stand-in for UnityEngine.SerializeField: marks a field the editor saves; nothing to do here.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }
}
