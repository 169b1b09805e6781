// Stand-in for Il2CppDummyDll (the dump tool's metadata attributes): Token, Address, FieldOffset and
// Attribute only record where a member sat in the original binary. They are empty and change nothing.
using System;

namespace Il2CppDummyDll
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TokenAttribute : System.Attribute
    {
        public string Token;
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class AddressAttribute : System.Attribute
    {
        public string RVA;
        public string Offset;
        public string Slot;
    }

    /// <summary>The dump's field offset (a string). Also takes an int, the form of
    /// System.Runtime.InteropServices.FieldOffset, so a file that imports both namespaces compiles
    /// whichever one the name binds to.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class FieldOffsetAttribute : System.Attribute
    {
        public FieldOffsetAttribute() { }
        public FieldOffsetAttribute(int offset) { Value = offset; }
        public string Offset;
        public int Value { get; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class AttributeAttribute : System.Attribute
    {
        public string Name;
        public string RVA;
        public string Offset;
    }
}
