/*
 * Keeps characteristic definitions in a Unity asset and hands them out by uid. Each definition
 * carries a uid, a starting Value, the NotRange and IsLoop flags, one common range and a list of
 * named intervals, and Clone gives a copy whose intervals can change without touching the asset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Survival.Data;
using Survival.Helpers;
using Survival.Models;
using Survival.Scales.Interfaces;
using UnityEngine;
using Range = Survival.Helpers.Range;

namespace Survival.Scales.DataBase
{
    [CreateAssetMenu(fileName = "CharacteristicsData", menuName = CreatorMenuTypes.CHARACTERISTIC.NAME)]
    public class CharacteristicsData : DownloadableScriptableObject
    {
        [SerializeField] private List<CharacteristicData> _characteristics;

        /// <summary>
        /// Uses LINQ First, so an unknown uid throws InvalidOperationException instead of returning
        /// null.
        /// </summary>
        public CharacteristicData Get(string uid) =>
            _characteristics.First(c => c.Uid == uid);

        /// <summary>
        /// Returns the serialized list itself, so edits through it change this object's own data.
        /// </summary>
        public List<CharacteristicData> All => _characteristics;
    }

    [Serializable]
    public class CharacteristicData
    {
        public string Uid;

        public int Value;
        public bool NotRange;
        public bool IsLoop;

        public Range CommonRange;

        public List<RangeName> Intervals;


        /// <summary>
        /// Each interval is copied through RangeName.Clone, but CommonRange is a class instance
        /// shared by the original and the clone; Intervals must not be null here.
        /// </summary>
        public CharacteristicData Clone()
        {
            return new CharacteristicData
                   {
                       Uid = Uid,
                       Value = Value,
                       CommonRange = CommonRange,
                       IsLoop = IsLoop,
                       NotRange = NotRange,
                       Intervals = Intervals
                                   .Select(i => i.Clone())
                                   .ToList()
                   };
        }
    }

    [Serializable]
    public class RangeName : Range
    {
        public string Name;

        public RangeName Clone() =>
            new RangeName
            {
                Name = Name,
                Min = Min,
                Max = Max
            };
    }
}
