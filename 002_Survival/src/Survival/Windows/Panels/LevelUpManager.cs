namespace Survival.Windows.Panels
{
    /// <summary>
    /// Manages the player's level ups.
    /// </summary>
    public class LevelUpManager
    {
    }
}
