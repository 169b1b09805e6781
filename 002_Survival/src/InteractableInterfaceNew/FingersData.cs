/*
 * Holds a serialized list of Finger entries in a ScriptableObject asset and answers lookups
 * against it by Uid. Every lookup scans the list in order and uses the first entry whose Uid
 * matches, so a later entry with a duplicate Uid is never reached. When no entry matches, the
 * null-conditional access makes each list getter return null instead of throwing. The list literal
 * below only supplies defaults for a newly created asset, and values saved in the asset replace
 * it.
 */
using System.Collections.Generic;
using System.Linq;
using Survival.Models;
using UnityEngine;
using UnityEngine.Serialization;

namespace InteractableInterfaceNew
{
    /// <summary>
    /// Lets instances of this asset be created from the Unity Assets create menu under the given
    /// path.
    /// </summary>
    [CreateAssetMenu(fileName = "InteractableFingersData", 
        menuName = "QuaviTro/ModernTutorial/InteractableFingersData", order = 0)]
    public class FingersData : DownloadableScriptableObject
    {
        /// <summary>
        /// Asset data stored under the field name _steps still loads into this field.
        /// </summary>
        [SerializeField, FormerlySerializedAs("_steps")]
        private List<Finger> _data = new List<Finger>()
        {
            new Finger()
            {
                // Among these defaults, only the first entry sets AnalyticKey, which is the value
                // GetText returns.
                AnalyticKey = "TutorialHeroInspection",
                Uid = "MathPuzzleSumStep_5",
                Start = new List<string>()
                {
                    "MathPuzzleSumStep_5",
                    "MathPuzzleSumStoneRing_3333333333",
                    "CreateHero"
                },
                Hide = new List<string>()
                {
                    "MathPuzzleSumStep_5"
                },
                Show = new List<KeyValuePair<string, FingerEvents>>()
                {
                    new KeyValuePair<string, FingerEvents>("MathPuzzleSumStep_5",new FingerEvents()
                    {
                        Events = new List<string>()
                        {
                            "OnDisable"
                        }
                    })
                },
            },
            new Finger()
            {
                Uid = "ChainLayer_4",
                Hide = new List<string>()
                {
                    "ChainLayer_4"
                },
                Show = new List<KeyValuePair<string, FingerEvents>>()
                {
                    new KeyValuePair<string, FingerEvents>("ChainLayer_4",new FingerEvents()
                    {
                        Events = new List<string>()
                        {
                            "OnChangeState"
                        }
                    })
                },
                End = new List<string>()
                {
                    "MathPuzzleSumGate"
                }
            },
            new Finger()
            {
                Uid = "ChainLayer_5",
                Start = new List<string>()
                {
                    "ChainLayer_5",
                },
                Show = new List<KeyValuePair<string, FingerEvents>>()
                {
                    new KeyValuePair<string, FingerEvents>("ChainLayer_5",new FingerEvents()
                    {
                        Events = new List<string>()
                        {
                            "OnChangeState"
                        }
                    })
                },
            }
        };

        /// <summary>
        /// Returns the matching entry's Start list itself, so a caller that changes it changes the
        /// asset's data. An unknown key gives null.
        /// </summary>
        public List<string> GetStart(string key)
        {
            return _data.FirstOrDefault(predicate: x => x.Uid == key)?.Start;
        }

        public List<string> GetHide(string key)
        {
            return _data.FirstOrDefault(predicate: x => x.Uid == key)?.Hide;
        }

        public List<KeyValuePair<string, FingerEvents>> GetShow(string key)
        {
            return _data.FirstOrDefault(predicate: x => x.Uid == key)?.Show;
        }

        public List<string> GetEnd(string key)
        {
            return _data.FirstOrDefault(predicate: x => x.Uid == key)?.End;
        }

        public List<Finger> Get()
        {
            return _data;
        }

        /// <summary>
        /// Any returns true as soon as one entry's Uid equals key. An empty list gives false.
        /// </summary>
        public bool ContainsKey(string key)
        {
            return _data.Any(predicate: x => x.Uid == key);
        }

        /// <summary>
        /// Looks up by uid alone and returns that entry's AnalyticKey, or null when no entry has
        /// that uid.
        /// </summary>
        public string GetText(string uid, string key)
        {
            return _data.FirstOrDefault(predicate: x => x.Uid == uid)?.AnalyticKey;
        }

        /// <summary>
        /// Like Get, this hands the caller the live list, not a copy.
        /// </summary>
        public List<Finger> GetAll()
        {
            return _data;
        }
    }
}
