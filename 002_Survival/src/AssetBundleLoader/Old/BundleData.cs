using System;
using System.Collections.Generic;

namespace AssetBundleLoader.Old
{
    /// <summary>
    /// These classes are Unity-serializable, so field names act as data keys. Renaming a field
    /// stops existing data from filling it.
    /// </summary>
    [System.Serializable]
    [Il2CppDummyDll.Token(Token = "0x20002E3")]
    public class BundleData
    {
        /// <summary>
        /// Name and Version identify a bundle entry.
        /// </summary>
        [Il2CppDummyDll.Token(Token = "0x4000DEF")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public string Name;
        [Il2CppDummyDll.Token(Token = "0x4000DF0")][Il2CppDummyDll.FieldOffset(Offset = "0x18")]
        public int Version;
    }

    [System.Serializable]
    [Il2CppDummyDll.Token(Token = "0x20002E4")]
    public class BundleDataList
    {
        [Il2CppDummyDll.Token(Token = "0x4000DF1")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public List<BundleData> List;
    }

    /// <summary>
    /// Same as BundleData plus Size. Size is an int, so it tops out at int.MaxValue.
    /// </summary>
    [System.Serializable]
    [Il2CppDummyDll.Token(Token = "0x20002E5")]
    public class BundleJson
    {
        [Il2CppDummyDll.Token(Token = "0x4000DF2")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public string Name;
        [Il2CppDummyDll.Token(Token = "0x4000DF3")][Il2CppDummyDll.FieldOffset(Offset = "0x18")]
        public int Version;
        [Il2CppDummyDll.Token(Token = "0x4000DF4")][Il2CppDummyDll.FieldOffset(Offset = "0x1C")]
        public int Size;

        /// <summary>
        /// Where the bundle is served, whether it loads at start, and the bundles it needs.
        /// </summary>
        public string Path;
        public bool Loading;
        public List<BundleJson> Dependencies = new List<BundleJson>();

        public string Filename => Name;
    }

    [System.Serializable]
    [Il2CppDummyDll.Token(Token = "0x20002E6")]
    public class BundleJsonList : IEnumerable<BundleJson>
    {
        [Il2CppDummyDll.Token(Token = "0x4000DF5")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public List<BundleJson> JsonList;

        /// <summary>
        /// The list read as its entries.
        /// </summary>
        private List<BundleJson> Entries => JsonList ??= new List<BundleJson>();

        public int Count => Entries.Count;

        public BundleJson this[int index] => Entries[index];

        public void Clear() => Entries.Clear();

        public void AddRange(IEnumerable<BundleJson> bundles) => Entries.AddRange(bundles);

        public IEnumerator<BundleJson> GetEnumerator() => Entries.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Record of a bundle already downloaded; same shape as BundleData.
    /// </summary>
    [System.Serializable]
    [Il2CppDummyDll.Token(Token = "0x20002EC")]
    public class DownloadedBundleJson
    {
        [Il2CppDummyDll.Token(Token = "0x4000E0A")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public string Name;
        [Il2CppDummyDll.Token(Token = "0x4000E0B")][Il2CppDummyDll.FieldOffset(Offset = "0x18")]
        public int Version;
    }

    [System.Serializable]
    [Il2CppDummyDll.Token(Token = "0x20002EB")]
    public class DownloadedBundleJsonList
    {
        [Il2CppDummyDll.Token(Token = "0x4000E09")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public List<DownloadedBundleJson> List;
    }

    /// <summary>
    /// State is a plain int, not an enum, so its meaning depends on the code that reads it.
    /// </summary>
    [System.Serializable]
    [Il2CppDummyDll.Token(Token = "0x20002F1")]
    public class StateListenerJson
    {
        [Il2CppDummyDll.Token(Token = "0x4000E42")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public int State;
        /// <summary>
        /// BytesTotal and BytesDownload are int byte counts; for example 512 of 2048 gives 25
        /// percent.
        /// </summary>
        [Il2CppDummyDll.Token(Token = "0x4000E43")][Il2CppDummyDll.FieldOffset(Offset = "0x14")]
        public int BytesTotal;
        [Il2CppDummyDll.Token(Token = "0x4000E44")][Il2CppDummyDll.FieldOffset(Offset = "0x18")]
        public int BytesDownload;
        [Il2CppDummyDll.Token(Token = "0x4000E45")][Il2CppDummyDll.FieldOffset(Offset = "0x1C")]
        public int ErrorCode;
    }
}
