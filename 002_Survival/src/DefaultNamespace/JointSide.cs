/*
 * Six axis directions, positive and negative along X, Z and Y.
 */
using Il2CppDummyDll;
namespace DefaultNamespace
{
    public enum JointSide
    {
        XUp,
        XDown,
        ZUp,
        ZDown,
        YUp,
        YDown
    }
}
