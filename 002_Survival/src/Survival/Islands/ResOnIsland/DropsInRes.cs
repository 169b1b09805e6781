using System;

namespace Survival.Islands.ResOnIsland
{
    /// <summary>
    /// One possible drop from a resource: a count from Min to Max with a given probability.
    /// </summary>
    [Serializable]
    public class DropsInRes
    {
        public string Item;
        public int Min;
        public int Max;
        public int Probality;

        /// <summary>
        /// A count from Min to Max, both included.
        /// </summary>
        public int Quantity => UnityEngine.Random.Range(Min, Max + 1);
    }
}
