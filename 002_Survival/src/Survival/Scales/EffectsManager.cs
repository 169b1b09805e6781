namespace Survival.Scales
{
    /// <summary>
    /// Manages the player's effects.
    /// </summary>
    public class EffectsManager
    {
    }
}
