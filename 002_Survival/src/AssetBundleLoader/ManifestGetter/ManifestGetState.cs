/*
 * States of a manifest fetch. Unlike the other state enums here, zero is GetStart, so a default
 * value already reads as started.
 */
namespace AssetBundleLoader.ManifestGetter
{
    [Il2CppDummyDll.Token(Token = "0x20002F5")]
    public enum ManifestGetState
    {
        [Il2CppDummyDll.Token(Token = "0x4000E4B")]GetStart = 0,
        [Il2CppDummyDll.Token(Token = "0x4000E4C")]GetInProgress = 1,
        [Il2CppDummyDll.Token(Token = "0x4000E4D")]GetDone = 2,
        [Il2CppDummyDll.Token(Token = "0x4000E4E")]Error = 3,
        [Il2CppDummyDll.Token(Token = "0x4000E4F")]Cancel = 4
    }
}
