using Survival.Ai.Enemy.Interfaces;

namespace Survival.Signals
{
    /// <summary>
    /// An enemy was created.
    /// </summary>
    public class EnemyCreate : Signal<IEnemyManager>
    {
    }
}
