/*
 * Reads a station's entry array by key and keeps extra values per array. Product, Results and
 * Cells store theirs in a weak table keyed by the array instance, so one array gives back the same
 * objects on each call, and they go once the array is collected.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Survival.Models
{
    /// <summary>
    /// A station's entries read by their key: the collector's speed (units a second); the bonfire's
    /// product queue and results, and its cells' entries by kind, kept with the station's entries.
    /// </summary>
    public static class LongEntryExtensions
    {
        private static readonly ConditionalWeakTable<LongEntry[], Dictionary<string, object>> Kept = new ConditionalWeakTable<LongEntry[], Dictionary<string, object>>();

        extension(LongEntry[] entries)
        {
            public LongEntry CollectionSpeed => entries.Entry("CollectionSpeed");

            // A missing key gives a new entry that is not added to the array.
            public LongEntry Entry(string key) => Array.Find(entries, x => x.Key == key) ?? new LongEntry { Key = key };

            public Kept<Things.Models.Item[]> Product => entries.Keep<Things.Models.Item[]>("Product");

            public Kept<LongEntry[]> Results => entries.Keep<LongEntry[]>("Results");

            public LongEntry[] Cells(string kind, int count)
            {
                var cells = entries.Keep<LongEntry[]>(kind);
                // Built once per kind and array: Cells("Timestamp", 3) makes three entries marked
                // "Empty", and a later call with 5 returns the same three.
                if (cells.Value == null)
                {
                    cells.Value = new LongEntry[count];
                    for (var i = 0; i < count; i++)
                        cells.Value[i] = new LongEntry(kind == "Timestamp" ? "Empty" : null, 0);
                }
                return cells.Value;
            }

            private Kept<T> Keep<T>(string key)
            {
                var kept = Kept.GetOrCreateValue(entries);
                // A key first kept as one type and then asked for as another fails this cast.
                return (Kept<T>)(kept.TryGetValue(key, out var value) ? value : kept[key] = new Kept<T>());
            }
        }
    }

    public class Kept<T>
    {
        public T Value;
    }
}
