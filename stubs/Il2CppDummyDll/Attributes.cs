// Stand-in for the Il2CppDummyDll attributes that the decompiled files carry (metadata only).
using System;

namespace Il2CppDummyDll
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class TokenAttribute : Attribute
    {
        public string Token;
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class AddressAttribute : Attribute
    {
        public string RVA;
        public string Offset;
        public string VA;
        public string Slot;
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class FieldOffsetAttribute : Attribute
    {
        public string Offset;
    }
}
