using Survival.Signals;

namespace LoadLevelManager.Signals
{
    /// <summary>
    /// The player leaves the level; Start sends it once the player's position is saved.
    /// </summary>
    public class TimeExit : Signal
    {
        public void Start() => Invoke();
    }
}
