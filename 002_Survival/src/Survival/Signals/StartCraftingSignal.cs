using Things.Models;

namespace Survival.Signals
{
    /// <summary>
    /// A craft to start: the recipe, the panel's parameters, the save it goes to and how many.
    /// </summary>
    public class StartCraftingSignal
    {
        public readonly Recipe Recipe;
        public readonly object Parameters;
        public readonly string SaveTag;
        public readonly int Quantity;

        public StartCraftingSignal(Recipe recipe, object parameters, string saveTag, int quantity)
        {
            Recipe = recipe;
            Parameters = parameters;
            SaveTag = saveTag;
            Quantity = quantity;
        }

        public class Dispatcher : Signal<StartCraftingSignal>
        {
        }
    }
}
