using Survival.Signals;

namespace Survival.Windows.Panels
{
    /// <summary>
    /// Manages the player's level ups: each new level is told to those listening.
    /// </summary>
    public class LevelUpManager
    {
        private readonly LevelUpSignal _levelUpSignal;

        public void LevelUp(int level)
        {
            _levelUpSignal.Fire(level);
        }
    }
}
