using UnityEngine;

namespace Survival.Views
{
    /// <summary>
    /// Lets the player's body step only where no collider stands.
    /// </summary>
    public class CollisionChecker : MonoBehaviour
    {
        [SerializeField] private float _radius = 0.4f;
        [SerializeField] private LayerMask _layer;

        /// <summary>
        /// Moves the body to the position when nothing of the layer is there.
        /// </summary>
        public void CheckAndSetPosition(Vector3 position)
        {
            if (Physics.OverlapSphere(position, _radius, _layer).Length == 0)
                transform.position = position;
        }
    }
}
