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
    }
}
