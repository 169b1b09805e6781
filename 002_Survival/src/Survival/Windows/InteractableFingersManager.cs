namespace Survival.Windows
{
    /// <summary>
    /// Manages the fingers that point at interactable things in the tutorial.
    /// </summary>
    public class InteractableFingersManager
    {
    }
}
