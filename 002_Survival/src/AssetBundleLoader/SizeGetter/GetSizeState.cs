/*
 * States of a request for a remote file's size. None is the default zero, and Error and Cancel are
 * the two endings besides GetSizeDone.
 */
namespace AssetBundleLoader.SizeGetter
{
    [Il2CppDummyDll.Token(Token = "0x20002D6")]
    public enum GetSizeState
    {
        [Il2CppDummyDll.Token(Token = "0x4000DAE")]None = 0,
        [Il2CppDummyDll.Token(Token = "0x4000DAF")]GetSizeStart = 1,
        [Il2CppDummyDll.Token(Token = "0x4000DB0")]GetSizeInProgress = 2,
        [Il2CppDummyDll.Token(Token = "0x4000DB1")]GetSizeDone = 3,
        [Il2CppDummyDll.Token(Token = "0x4000DB2")]Error = 4,
        [Il2CppDummyDll.Token(Token = "0x4000DB3")]Cancel = 5
    }
}
