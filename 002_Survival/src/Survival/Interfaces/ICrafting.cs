using Acme.Gui.Interfaces;

namespace Survival.Interfaces
{
    /// <summary>
    /// A panel of the crafting window (recipes, info, studied crafts).
    /// </summary>
    public interface ICrafting : IPanel
    {
        /// <summary>
        /// Opens the panel on a value (a tab, a recipe, or none); the panel shows.
        /// </summary>
        void Open(object value = null) => Show();

        void Close() => Hide();

        /// <summary>
        /// Opens the panel on a station's recipe.
        /// </summary>
        void OpenStation(string station, string recipe) => Open(recipe);
    }
}
