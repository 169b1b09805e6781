/*
 * Pans a view object to an offset from a reference transform.
 */
using UnityEngine;

namespace Survival.Views
{
    public class MapPanView : MonoBehaviour
    {
        [SerializeField]
        private float _velocity;

        [SerializeField]
        private Collider _colider;

        public void Move(Vector3 delta, Transform dummy)
        {
            _colider.enabled = false;

            // With dummy at the origin, delta (1,0,0) and _velocity 2, the object lands at
            // (2,0,0).
            var position = dummy.position;
            var velocity = delta * _velocity;
            position = position += velocity;
            transform.position = position;
        }
    }
}
