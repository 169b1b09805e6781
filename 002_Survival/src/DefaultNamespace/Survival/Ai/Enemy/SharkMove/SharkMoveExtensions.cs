using UnityEngine;

namespace DefaultNamespace.Survival.Ai.Enemy.SharkMove
{
    public static class SharkMoveExtensions
    {
        /// <summary>
        /// Removes the shark's movements, so a fresh one can be added.
        /// </summary>
        public static void DestroySharkMove(this Transform shark)
        {
            foreach (var move in shark.GetComponents<global::Survival.Ai.EnemyShark.SharkMove>())
                Object.Destroy(move);
        }
    }
}
