using System;

namespace DefaultNamespace.ModernQuestsSystem.Data
{
    /// <summary>
    /// One reward entry: an item identifier and how many of it to give.
    /// </summary>
    [Serializable]
    public class Reward
    {
        public string Item;
        public int Quantity;

        public string Uid => Item;

        /// <summary>
        /// The kind of the rewarded item in the items database.
        /// </summary>
        public Things.Enums.ThingGroup Group => Things.Models.Items.Instance?.GetOrNull(Item)?.Group ?? default;
    }
}
