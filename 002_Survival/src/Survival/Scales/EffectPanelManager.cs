namespace Survival.Scales
{
    /// <summary>
    /// Manages the panel of the player's effects.
    /// </summary>
    public class EffectPanelManager
    {
    }
}
