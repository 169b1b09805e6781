using UnityEngine;
using System;
using Things.Enums;

namespace Things.Models
{
    [Serializable]
    public class Recipe
    {
        public string Uid;
        public string Icon;
        public RecipeClass Kind;
        public int Level;
        public int Rate;
        public Ingredient Result;
        /// <summary>
        /// Unity serialization leaves these arrays empty, not null, when none are listed. Other
        /// deserializers may leave them null.
        /// </summary>
        public ThingType[] Tools;
        public Ingredient[] Ingredients;
        public bool IsVisible;
        public int Order;
        public string Requirement;
        public int Time;
        public int SpeedUpTime;
        public int UnlockCost;
        public int Exp;
        public int Rating;

        public string Type;

        /// <summary>
        /// What the recipe makes, and the text that tells of it.
        /// </summary>
        public Ingredient Weapon => Result;

        public string Description => Uid;

        public Recipe()
        {
        }

        /// <summary>
        /// The recipe of an item's prefab: what it makes, from one set of its ingredients.
        /// </summary>
        public Recipe(ArchetypeItem item, ProviderReference ingredients, IFactoryIngredients factory)
        {
            Archetype = item;
            Uid = item.Uid;
            Ingredients = ingredients?.Items;
            IsVisible = factory.IsVisible;
        }

        public ArchetypeItem Archetype { get; private set; }
    }
}
