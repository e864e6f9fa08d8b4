// Stand-in for Unity's SerializeField attribute: marks a private field set from the prefab file
// (the prefab loader sets any field the file names).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
