// Stand-in for UnityEngine.SerializeField: marks a private field the editor saves (no effect here;
// the prefab loader sets any field named in a prefab file).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
