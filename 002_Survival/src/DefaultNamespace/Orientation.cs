/*
 * Internal enum of four directions: left, right, up and down.
 */
using Il2CppDummyDll;
namespace DefaultNamespace
{
    internal enum Orientation
    {
        Left,
        Right,
        Up,
        Down
    }
}
