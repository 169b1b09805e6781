/*
 * Parses the cross-promo JSON into a list of promoted apps, together with a version and a
 * frequency. It exposes per-app lookups by index and by language. TryParseJson must succeed before
 * crossPromo is usable, since it is the only place shown that assigns it. JsonUtility first fills
 * the serializable mirror classes, and the apps are then copied into a mutable list. Callers can
 * then filter that list with RemoveAllDisabled and reorder it with Shuffle.
 */
using System;
using System.Collections.Generic;
using Acme.Localization.Enums;
using UnityEngine;
using UnityEngine.Networking;
using Random = UnityEngine.Random;

namespace Plugins.Extensions.CrossPromoModule.Classes
{
    public class JsonParser
    {
        private static JsonParser _instance;
        public static JsonParser Instance => _instance ?? (_instance = new JsonParser());

        /// <summary>
        /// Null until a successful TryParseJson, and replaced by each later successful parse.
        /// </summary>
        public CrossPromo crossPromo;
        
        public string Version;
        public int Frequency;
        
        /// <summary>
        /// Every accessor indexes Apps directly, so a number outside 0..Count-1 throws.
        /// </summary>
        public class CrossPromo
        {
            public List<CrossPromoItem> Apps;

            public string GetPackage(int number)
            {
                return Apps[number].Package;
            }

            public string GetPictures(int number, Language language)
            {
                // Returns an empty string when the app has no entry for the language.
                var index = GetAppIndex(Apps[number].AppItems, language);
                return index == -1 ? string.Empty : Apps[number].AppItems[index].Picture;
            }

            /// <summary>
            /// Returns the first entry whose Language string parses, case-insensitively, to the
            /// requested enum value. Strings that do not parse are skipped. Null or empty arrays
            /// give -1. For example, entries "xx" and "english" with the requested value English
            /// give 1.
            /// </summary>
            public int GetAppIndex(AppItem[] appitem, Language language)
            {
                if (appitem == null || appitem.Length == 0)
                    return -1;
                
                for (var i = 0; i < appitem.Length; i++)
                {
                    if (Enum.TryParse(appitem[i].Language, true, out Language lang))
                    {
                        if (lang == language)
                        {
                            return i;
                        }
                    }
                }

                return -1;
            }

            public string GetLink(int number)
            {
                return Apps[number].Link;
            }

            public bool IsEnabled(int number)
            {
                return Apps[number].Enabled;
            }

            public void SetEnabled(int number, bool enable)
            {
                Apps[number].Enabled = enable;
            }

            /// <summary>
            /// Indices held before this call can point at different apps afterwards.
            /// </summary>
            public void RemoveAllDisabled()
            {
                Apps.RemoveAll(x => x.Enabled == false);
            }

            public string GetTitle(int number, Language language)
            {
                var index = GetAppIndex(Apps[number].AppItems, language);
                return index == -1 ? string.Empty : Apps[number].AppItems[index].Title;
            }
            
            public string GetDescription(int number, Language language)
            {
                var index = GetAppIndex(Apps[number].AppItems, language);
                return index == -1 ? string.Empty : Apps[number].AppItems[index].Description;
            }

            public int GetLength()
            {
                return Apps.Count;
            }

            /// <summary>
            /// A Fisher-Yates shuffle in which each position t swaps with a random position from t
            /// to the end.
            /// </summary>
            public void Shuffle()
            {
                for (var t = 0; t < Apps.Count; t++)
                {
                    var tmp = Apps[t];
                    // The integer overload of Random.Range excludes its upper bound, so r stays
                    // between t and Count-1.
                    var r = Random.Range(t, Apps.Count);
                    Apps[t] = Apps[r];
                    Apps[r] = tmp;
                }
            }
        }

        [Serializable]
        public class CrossPromoItem
        {
            public int Impressions;
            public string Package;
            public string Link;
            public bool Enabled;
            public AppItem[] AppItems;
        }
        
        [Serializable]
        public class AppItem
        {
            public string Language;
            public string Picture;
            public string Title;
            public string Description;
        }
        
        /// <summary>
        /// Mirrors the top-level JSON object, so field names must match the JSON keys exactly for
        /// JsonUtility to fill them.
        /// </summary>
        [Serializable]
        public class CrossPromoArray
        {
            public string Ver;
            public int Frequency;
            public CrossPromoItem[] Apps;
        }


        /// <summary>
        /// Any exception, from the parse or from copying Apps into the list, is logged and gives
        /// false. Frequency is assigned before the copy, so a throw at that step leaves Frequency
        /// updated while crossPromo and Version stay as they were.
        /// </summary>
        public bool TryParseJson(string json)
        {
            try
            {
                var jsonP = JsonUtility.FromJson<CrossPromoArray>(json);
                Frequency = jsonP.Frequency;
                crossPromo = new CrossPromo
                {
                    Apps = new List<CrossPromoItem>(jsonP.Apps)
                };
                Version = jsonP.Ver;
            }
            catch (Exception e)
            {
                Debug.LogError($"Parse json error {e}");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds an in-code sample with three enabled apps that have no AppItems.
        /// </summary>
        private static CrossPromoArray ArrayForTest()
        {
            return new CrossPromoArray()
            {
                Ver = "0.0",
                Frequency = 7,
                Apps = new []
                {
                    new CrossPromoItem()
                    {
                        Impressions = 0,
                        Package = "com.abc1",
                        Enabled = true
                    },
                    new CrossPromoItem()
                    {
                        Impressions = 0,
                        Package = "com.abc2",
                        Enabled = true
                    },
                    new CrossPromoItem()
                    {
                        Impressions = 0,
                        Package = "com.abc3",
                        Enabled = true
                    }
                }
            };
        }
        
        /// <summary>
        /// Logs the sample as JSON, showing the shape TryParseJson expects.
        /// </summary>
        public static void CreateTestJson()
        {
            var sample = ArrayForTest();
            Debug.Log(JsonUtility.ToJson(sample));
        }
    }
}
