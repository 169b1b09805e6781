using System;

namespace Survival.Models
{
    /// <summary>
    /// A station's entries read by their key: the collector's speed (units a second).
    /// </summary>
    public static class LongEntryExtensions
    {
        extension(LongEntry[] entries)
        {
            public LongEntry CollectionSpeed => entries.Entry("CollectionSpeed");

            public LongEntry Entry(string key) => Array.Find(entries, x => x.Key == key) ?? new LongEntry { Key = key };
        }
    }
}
