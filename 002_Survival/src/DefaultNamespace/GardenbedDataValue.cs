using System;
using System.Collections.Generic;
using Il2CppDummyDll;
namespace DefaultNamespace
{
    /// <summary>
    /// Serializable garden bed definition with a condition, probability and width.
    /// </summary>
    [Serializable]
    public class GardenbedDataValue
    {
        public int Index;
        public string Condition;
        public int Probality;
        public int Width;
        /// <summary>
        /// KeyValue attribute applied to the parts list.
        /// </summary>
        [KeyValue]
        public List<GardebedPart> Parts;

        /// <summary>
        /// Rolls the bed's chance: true with Probality percent.
        /// </summary>
        public bool IsProbability => UnityEngine.Random.Range(0, 100) < Probality;
    }
}
