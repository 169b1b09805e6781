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

        /// <summary>
        /// The tries that wait for their ingredients; TryRemoveAll takes those the player now holds out of
        /// the player's container and runs what each waited for.
        /// </summary>
        public readonly System.Collections.Generic.List<DefaultNamespace.AdvancedShop.Offers.Things.TryRemove.IngredientData> Waiting = new System.Collections.Generic.List<DefaultNamespace.AdvancedShop.Offers.Things.TryRemove.IngredientData>();

        public void TryRemoveAll()
        {
            foreach (var data in Waiting.Where(x => IsEnoughTry(x.Ingredients)).ToList())
            {
                foreach (var x in data.Ingredients)
                    _backpacks.PlayerContainer.Remove(x.Thing, x.Amount);
                Waiting.Remove(data);
                data.OnEnough?.Invoke();
            }
        }

        /// <summary>
        /// Takes that many of the thing out of the container, with no advert offered.
        /// </summary>
        public void WithoutAdvertisementAsync(Containers.Controllers.StackContainer container, ThingType thing, int count) =>
            container.Remove(thing, count);
    }
}
