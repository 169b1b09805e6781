using System;

namespace Things.Models
{
    public partial class Ingredient
    {
        /// <summary>
        /// Set where the ingredient is shown against a storage: the storage holds enough of it.
        /// </summary>
        [NonSerialized] public bool IsEnoughResources;

        public ThingType ThingType => Thing;

        public int Quantity => Amount;

        public string Id => Thing;

        public int Count => Amount;

        public string Uid => Thing;

        public string Number => Thing;

        public Enums.ThingGroup Group => Item?.Group ?? default;

        public string Hash => Thing;

        public string Svg => Item?.Icon;

        public bool IsUnique => Item != null && Item.Single;

        /// <summary>
        /// An ingredient with durability is a tool: it is worn, not consumed.
        /// </summary>
        public bool Is(string option) => option == Options.NotConsumed && Durability > 0;

        public static class Options
        {
            public const string NotConsumed = "NotConsumed";
        }

        public ThingType Index => Thing;

        public string Key => Uid;

        public Item Asset => Item;

        /// <summary>
        /// The thing's uid.
        /// </summary>
        public string ItemUid => Thing;

        public void Deconstruct(out ThingType thing, out int amount)
        {
            thing = Thing;
            amount = Amount;
        }
    }
}
