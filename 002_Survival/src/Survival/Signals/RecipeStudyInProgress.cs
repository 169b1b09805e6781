namespace Survival.Signals
{
    /// <summary>
    /// A recipe is being studied.
    /// </summary>
    public class RecipeStudyInProgress : Signal
    {
    }
}
