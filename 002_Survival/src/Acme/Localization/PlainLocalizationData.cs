/*
 * Holds the game's texts as serializable lists of tables and key-value entries, and finds one text
 * by scanning them in order.
 */
using System;
using System.Collections.Generic;
using Acme.Localization.Enums;
using UnityEngine;

namespace Acme.Localization
{
    /// <summary>
    /// The texts of the game, a table of keys and texts for each language.
    /// </summary>
    public class PlainLocalizationData : ScriptableObject
    {
        [Serializable]
        public class Entry
        {
            public string Key;
            public string Value;
        }

        [Serializable]
        public class Table
        {
            public Language Language;
            public List<Entry> Entries = new List<Entry>();
        }

        public List<Table> Tables = new List<Table>();

        public bool TryGet(Language language, string key, out string value)
        {
            foreach (var table in Tables)
            {
                // Every table of the language is searched in turn, so a key missing from the first
                // such table is still looked for in the next.
                if (table.Language != language)
                    continue;
                foreach (var entry in table.Entries)
                {
                    // The first match wins, and a duplicate key later on is never returned; when
                    // nothing matches, the result is null and false.
                    if (entry.Key == key)
                    {
                        value = entry.Value;
                        return true;
                    }
                }
            }
            value = null;
            return false;
        }
    }
}
