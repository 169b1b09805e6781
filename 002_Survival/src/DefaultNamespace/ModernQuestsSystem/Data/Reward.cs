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
    }
}
