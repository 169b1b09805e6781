// Stand-in for PortableUtils (a native-bridge helper library): the attribute that marks a method the Java side
// calls by name. Metadata only.
using System;

namespace PortableUtils
{
    [AttributeUsage(AttributeTargets.Method)]
    public class JavaReflectionAttribute : Attribute
    {
    }
}
