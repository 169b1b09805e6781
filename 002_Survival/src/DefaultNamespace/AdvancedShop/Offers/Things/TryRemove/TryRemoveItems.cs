using System.Linq;
using Survival.Drag.PlayerBackpacks;
using Things.Models;

namespace AdvancedShop.Offers.Things.TryRemove
{
    /// <summary>
    /// Tries to take items out of the player's containers (for an upgrade, a purchase, a craft).
    /// </summary>
    public class TryRemoveItems
    {
        private readonly PlayerBackpacksManager _backpacks;

        /// <summary>
        /// Whether the player holds every ingredient in its amount.
        /// </summary>
        public bool IsEnoughTry(Ingredient[] ingredients) =>
            ingredients.All(x => _backpacks.PlayerContainer.Count(x.Thing) >= x.Amount);
    }
}
