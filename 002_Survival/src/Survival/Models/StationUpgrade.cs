using System;
using System.Collections.Generic;
using Things.Models;
using UnityEngine;

namespace Survival.Models
{
    [Serializable]
    public class StationUpgrade
    {
        public int Level;
        public int Time;
        public Ingredient[] Ingredients;
        public List<UpgradeRecipe> Recipes;

        /// <summary>
        /// Its price in dublons, the price of scheduling it, and its time in seconds.
        /// </summary>
        public int CostDublons;
        public int CostToScheduleTool;
        public int seconds => Time;
        public int SecondsInitial => Time;

        public void Inject(Items db)
        {
            foreach (var ingredient in Ingredients)
                ingredient.Item = db.Get(ingredient.Thing);
        }
        
        [Serializable]
        public class UpgradeRecipe 
        {
            public string Recipe;
            /// <summary>
            /// Stored privately but exposed read-write through TimeCoef, so runtime changes alter
            /// the asset's serialized value.
            /// </summary>
            [SerializeField] private int _timeCoef;

            public int TimeCoef
            {
                get => _timeCoef;
                set => _timeCoef = value;
            }

            public string ingredient => Recipe;
        }

        /// <summary>
        /// What the upgrade takes (its ingredients).
        /// </summary>
        public Ingredient[] Steps => Ingredients;

        /// <summary>
        /// Where this stands for a station's whole table (StationManager.Get): its levels' upgrades
        /// and what each takes. A level's bonus shown where its recipe has none, and a recipe's
        /// upgrade found by a match.
        /// </summary>
        [NonSerialized] public StationUpgrade[] recipes;
        [NonSerialized] public UpgradeInfo[] upgradeInfo;
        public int bonusText;

        public UpgradeRecipe FindRecipe(Predicate<UpgradeRecipe> match) => Recipes.Find(match);

        public UpgradeInfo Info
        {
            get
            {
                var item = Ingredients != null && Ingredients.Length > 0 ? Ingredients[0] : new Ingredient();
                return new UpgradeInfo { item = item, itemType = item.Thing, itemsCount = item.Amount, time = Time };
            }
        }
    }
}
