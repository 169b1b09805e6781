using UnityEngine;

namespace Survival.Ai.Enemy.Interfaces
{
    /// <summary>
    /// Where the view turns to show an enemy: its transform, raised by the offset.
    /// </summary>
    public class EnemyIcon
    {
        public Transform ViewTransform;
        public Vector3 SnapOffset;
    }
}
