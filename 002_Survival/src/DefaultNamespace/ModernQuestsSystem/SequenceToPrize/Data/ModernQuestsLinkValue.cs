using System;
using System.Collections.Generic;
using DefaultNamespace.ModernQuestsSystem.Data;

namespace DefaultNamespace.ModernQuestsSystem.SequenceToPrize.Data
{
    /// <summary>
    /// One quest chain: its quest kinds, its length, its prize, and its renewal interval in hours.
    /// </summary>
    [Serializable]
    public class ModernQuestsLinkValue
    {
        public string Uid;
        public List<ModernQuestKind> Kinds;
        public int Length;
        public string Prize;
        /// <summary>
        /// Counted in hours, so a value of 24 renews the chain once a day.
        /// </summary>
        public int ReNewHours;

        /// <summary>
        /// The items of the prize, and the days the sequence counts (its length).
        /// </summary>
        public List<Things.Models.Ingredient> Prizes = new List<Things.Models.Ingredient>();
        public int Days => Length;
    }
}
