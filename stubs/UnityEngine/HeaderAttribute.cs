// Stand-in for UnityEngine.HeaderAttribute: a caption above a field in the editor (no effect here).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
