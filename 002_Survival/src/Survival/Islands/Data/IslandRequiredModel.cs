/*
 * Serializable data on what an island requires. It holds a list of requirements, each an item or
 * construction uid with a count, along with a needed player level, a prize with its chance, a soon
 * flag, text keys and trophy ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Survival.Islands.Data
{
    [Serializable]
    public class IslandRequiredModel
    {
        public Index Index;
        public List<Requirement> Requirements;
        public int NeedPlayerLevel;
        public string Prize;
        public int ProbalityPrize;
        public bool IsSoon;

        /// <summary>
        /// The island's name and description (text keys), and the items it may give as trophies.
        /// </summary>
        public string Name;
        public string Description;
        public List<string> Trophies = new List<string>();

        /// <summary>
        /// Maps each trophy id through the Items singleton lazily, so every enumeration looks the
        /// ids up again; a new model's list starts empty, so it yields nothing.
        /// </summary>
        public IEnumerable<Things.Models.Item> PossibleTrophies => Trophies.Select(Things.Models.Items.Instance.GetItemForId);

        [Serializable]
        public class Requirement
        {
            public string Uid;
            public int Count;
            public bool Constructions;
        }
    }
}
