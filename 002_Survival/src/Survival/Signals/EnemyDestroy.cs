using Survival.Ai.Enemy.Interfaces;

namespace Survival.Signals
{
    /// <summary>
    /// An enemy was destroyed; the flag tells if it went with a scene unload.
    /// </summary>
    public class EnemyDestroy : Signal<IEnemyManager, bool>
    {
    }
}
