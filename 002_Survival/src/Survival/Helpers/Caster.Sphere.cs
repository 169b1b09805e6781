using UnityEngine;

namespace Survival.Helpers
{
    public partial class Caster
    {
        /// <summary>
        /// Radius of the sphere swept from the screen centre (the callers give none; chosen here).
        /// </summary>
        private const float SphereRadius = 0.5f;

        /// <summary>
        /// Sweeps a sphere from the stored screen point along the camera ray and returns the
        /// nearest object on the mask within distance, or null.
        /// </summary>
        public GameObject SphereCast(float distance, LayerMask mask)
        {
            var ray = _camera.ScreenPointToRay(_screenCenter);
            var hits = Physics.CapsuleCastAll(ray.origin, ray.origin, SphereRadius, ray.direction, distance, mask);
            return hits.Length == 0 ? null : hits[0].collider.gameObject;
        }
    }
}
