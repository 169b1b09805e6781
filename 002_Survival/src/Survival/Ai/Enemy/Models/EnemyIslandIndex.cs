using System;

namespace Survival.Ai.Enemy.Models
{
    /// <summary>
    /// The kind an enemy on an island is, numbered as the island types are.
    /// </summary>
    [Serializable]
    public class EnemyIslandIndex
    {
        public EnemyTypes Enemy;
    }

    /// <summary>
    /// Enemy kinds, numbered as the island types they live on.
    /// </summary>
    public enum EnemyTypes
    {
        Sandbank
    }
}
