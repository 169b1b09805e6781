/*
 * Holds an enemy's extra settings as a serializable list of string key/value entries and looks
 * them up by linear scan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace;
using UnityEngine;

namespace Survival.Ai.Enemy.Models
{
    [Serializable]
    public class AdditionalEnemyData
    {
        public List<StringEntry> Data;
        
        /// <summary>
        /// First throws when the key is absent, so call HasKey first. float.Parse uses the current
        /// culture.
        /// </summary>
        public float GetAddFloatValue(string key) =>
            float.Parse(Data.First(x => x.key.Equals(key)).value);

        public string GetAddStringValue(string key) =>
            Data.First(x => x.key.Equals(key)).value;

        public bool HasKey(string key) =>
            Data.Any(x => x.key.Equals(key));
    }
}
