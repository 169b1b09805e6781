using System.Collections.Generic;
using Survival.Controllers;

namespace MainScreen.Premium
{
    /// <summary>
    /// The items the premium gives, waiting to be dropped: Drop moves them to Dropped, where the game
    /// scene takes them from.
    /// </summary>
    public class DropPremiumItem
    {
        public static readonly List<ItemForAdd> ItemList = new List<ItemForAdd>();

        public static readonly List<ItemForAdd> Dropped = new List<ItemForAdd>();

        public void Drop()
        {
            Dropped.AddRange(ItemList);
            ItemList.Clear();
        }
    }
}
