using System;
using System.Collections.Generic;

namespace Survival.Islands.Data
{
    /// <summary>
    /// What an island needs before it opens: listed requirements and a player level, with an
    /// optional prize.
    /// </summary>
    [Serializable]
    public class IslandRequiredModel
    {
        public Index Index;
        public List<Requirement> Requirements;
        public int NeedPlayerLevel;
        public string Prize;
        public int ProbalityPrize;
        public bool IsSoon;

        [Serializable]
        public class Requirement
        {
            /// <summary>
            /// Constructions marks whether the uid refers to a building rather than an item.
            /// </summary>
            public string Uid;
            public int Count;
            public bool Constructions;
        }
    }
}
