/*
 * A serializable recipe entry that pairs a thing type with an amount and a durability; Item is
 * kept out of serialization, and Clone copies all four fields.
 */
using System;

namespace Things.Models
{
    [Serializable]
    public partial class Ingredient
    {
        public ThingType Thing;
        [NonSerialized] public Item Item;
        public int Amount;
        public int Durability;
        
        public Ingredient Clone()
        {
            var clone = new Ingredient {Thing = Thing, Item = Item, Amount = Amount, Durability = Durability};
            return clone;
        }
    }
}
