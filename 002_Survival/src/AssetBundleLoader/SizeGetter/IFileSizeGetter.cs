/*
 * Contract for asking a url's file size: Listen with a non-null callback, call StartRequestSize,
 * and read the result with GetSize.
 */
using System;
using JetBrains.Annotations;

namespace AssetBundleLoader.SizeGetter
{
    [Il2CppDummyDll.Token(Token = "0x20002D7")]
    public interface IFileSizeGetter
    {
        [Il2CppDummyDll.Token(Token = "0x60011B5")]
        void StartRequestSize(string url);

        [Il2CppDummyDll.Token(Token = "0x60011B6")]
        int GetSize();

        [Il2CppDummyDll.Token(Token = "0x60011B7")]
        void Listen([NotNull] Action<GetSizeState> getSizeProgressCallback);
    }
}
