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
        }

        /// <summary>
        /// What the upgrade takes (its ingredients).
        /// </summary>
        public Ingredient[] Steps => Ingredients;
    }
}
