namespace Survival.Signals
{
    /// <summary>
    /// A recipe was selected.
    /// </summary>
    public class RecipeSelect : Signal<Things.Models.Recipe>
    {
    }
}
