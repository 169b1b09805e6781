using System;
using Things.Enums;

namespace Survival.Ux
{
    /// <summary>
    /// Serializable so Unity can store these public fields in assets and inspector data.
    /// </summary>
    [Serializable]
    public class Resource
    {
        public string Uid;
        public string Item;
        public ThingUse Types;
        public int Min;
        public int Max;
        public int Refresh;
        public int Health;

        /// <summary>
        /// What one harvest gives: from Min to Max of the item.
        /// </summary>
        public int Amount => UnityEngine.Random.Range(Min, Max + 1);
    }
}
