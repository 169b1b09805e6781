using UnityEngine;

namespace Survival.Ai.Enemy.Interfaces
{
    public static class EnemyManagerExtensions
    {
        /// <summary>
        /// Removes the enemy's object from the scene unless it is gone already.
        /// </summary>
        public static void SafeDestroy(this IEnemyManager manager)
        {
            if (manager.GetObject != null)
                Object.Destroy(manager.GetObject);
        }
    }
}
