namespace Survival.Signals
{
    /// <summary>
    /// The recipe selected at a station.
    /// </summary>
    public class StationRecipeSelect
    {
        /// <summary>
        /// The station's recipes, and the one selected among them.
        /// </summary>
        public System.Collections.Generic.List<Survival.Models.StationRecipe> Recipes = new System.Collections.Generic.List<Survival.Models.StationRecipe>();

        public Survival.Models.StationRecipe Selected;
    }
}
