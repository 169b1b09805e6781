using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Layer masks of the scene's layers, for ground casts.
    /// </summary>
    public static class GameLayers
    {
        public static readonly int Default = LayerMask.GetMask("Default");
        public static readonly int Obstacle = LayerMask.GetMask("Obstacle");
    }
}
