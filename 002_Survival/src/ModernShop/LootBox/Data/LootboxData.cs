using System.Collections.Generic;
using Things.Enums;

namespace ModernShop.LootBox.Data
{
    /// <summary>
    /// Items, IconsForItems and Kinds are separate lists, so code that reads them side by side
    /// relies on matching order and length.
    /// </summary>
    public class LootboxData
    {
        public string IapUid;

        public List<LootBoxModel.LootBoxItemEntry> Items;

        public List<string> IconsForItems;

        public List<ThingClass> Kinds;

        public int CountWithoutRepeat;

        public string Name;

        public string Icon;

        public int Count;

        /// <summary>
        /// The window's title, the things' kinds and icons, the thing that opens it and how many (other names
        /// the shop gives them), and its product.
        /// </summary>
        public string Title { get => Name; set => Name = value; }
        public List<ThingClass> KindsLabels { get => Kinds; set => Kinds = value; }
        public List<string> Icons { get => IconsForItems; set => IconsForItems = value; }
        public UnityEngine.Sprite Source;
        public int OpenAmount { get => Count; set => Count = value; }
        public Acme.Market.IAPItem IapItem;

        /// <summary>
        /// The box's tier, its items with their chances, and the random that draws them.
        /// </summary>
        public int Tier;
        public List<LootBoxModel.LootBoxItemEntry> All => Items;
        public List<int> Chance => Items.ConvertAll(x => x.Chance);
        public System.Random Randomize = new System.Random();

        public LootboxData()
        {
        }

        /// <summary>
        /// A box of these things (by uid), each so many, with its product, name, kinds and icons.
        /// </summary>
        public LootboxData(List<Things.Models.ThingType> items, string iapUid, string name, List<int> quantity, List<ThingClass> kinds, List<Things.Models.ThingType> icons)
        {
            Items = items.ConvertAll(uid => new LootBoxModel.LootBoxItemEntry { Name = uid.Value, Icon = uid.Value, IsAvailable = true });
            for (var i = 0; i < Items.Count && i < quantity.Count; i++)
            {
                var entry = Items[i];
                entry.Count = quantity[i];
                Items[i] = entry;
            }
            IapUid = iapUid;
            Name = name;
            Kinds = kinds;
            IconsForItems = icons.ConvertAll(uid => uid.Value);
            Count = Items.Count;
        }
    }
}
