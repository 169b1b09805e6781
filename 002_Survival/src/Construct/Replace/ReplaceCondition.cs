/*
 * Conditions for a replacement: None is the default zero, followed by Init and Choose.
 */
namespace Construct.Replace
{
    [Il2CppDummyDll.Token(Token = "0x20002AD")]
    public enum ReplaceCondition
    {
        [Il2CppDummyDll.Token(Token = "0x4000D0C")]None = 0,
        [Il2CppDummyDll.Token(Token = "0x4000D0D")]Init = 1,
        [Il2CppDummyDll.Token(Token = "0x4000D0E")]Choose = 2
    }
}
