/*
 * Turns an attempt to use ingredients into a things offer. OnTryRemove compares each ingredient's
 * required quantity with what the player's large backpack holds. It then fires the things offer
 * need with the thing types that fall short, and fires nothing when the backpack covers every
 * ingredient.
 */
namespace AdvancedShop.Offers.Things.TryRemove
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Acme.Gui.Controllers;
    using Acme.Gui.Signals;
    using Containers.Controllers;
    using DefaultNamespace.AdvancedShop.Offers.Things;
    using DefaultNamespace.AdvancedShop.Offers.Things.TryRemove;
    using Dublons;
    using Dublons.Signals;
    using global::Things.Models;
    using Survival.Drag.PlayerBackpacks;
    using UnityEngine;
    using Zenject;

    public class TryRemoveListener : IDisposable
    {
        private readonly TryRemoveItems _tryRemoveItems;
        private readonly ThingsOfferNeed _thingsOfferNeed;
        private readonly PlayerBackpacksManager _playerBackpacksManager;

        private void OnTryRemove(IngredientData data)
        {
            var difference = this.GetDifference(data.Ingredients);
            // An empty difference means the backpack holds enough of every ingredient.
            if (difference.Count == 0)
            {
                return;
            }

            this._thingsOfferNeed.Fire(difference);
        }

        private StackContainer GetContainer()
        {
            // Only the large backpack is counted; no other container is checked.
            return this._playerBackpacksManager.GetLargeBackpack();
        }

        /// <summary>
        /// The things of the ingredients that the player's backpack holds too few of.
        /// </summary>
        private List<string> GetDifference(Ingredient[] ingredients)
        {
            var container = this.GetContainer();
            // Example: an ingredient needs 3 of a type and the backpack holds 2; since 2 < 3 the
            // type is listed. If the backpack holds 3, it is not. An ingredient listed twice is
            // checked twice, so its type can appear twice.
            return ingredients.Where(x => container.Count(x.ThingType) < x.Quantity).Select(x => (string)x.ThingType).ToList();
        }

        public void Dispose()
        {
        }
    }
}
