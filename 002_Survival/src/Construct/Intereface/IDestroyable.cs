/*
 * Declares OnDestroyed, a callback for objects that can be destroyed.
 */
namespace Construct.Intereface
{
    [Il2CppDummyDll.Token(Token = "0x20002B3")]
    public interface IDestroyable
    {
        [Il2CppDummyDll.Token(Token = "0x60010F3")]
        void OnDestroyed();
    }
}
