/*
 * Kinds of joint, foundation or wall, set in JointComponent.Type.
 */
using Il2CppDummyDll;
namespace DefaultNamespace
{
    public enum JointType
    {
        Foundation,
        Wall
    }
}
