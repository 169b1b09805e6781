/*
 * Holds the coordinate helper and a camera; Cast takes a position and an altitude and reports
 * through its out hit whether a point was found.
 */
using UnityEngine;

namespace Construct.Model {
    public class HorizontalPlane {
        private readonly Coordinates _coordinates;
        private readonly Camera _camera;

        public bool Cast(Vector3 position, float alt, out Vector3 hit) {
            hit = default;
            return default;
        }
        private bool Raycast(Vector3 normal, float distance, Ray ray, out float enter) {
            enter = default;
            return default;
        }
    }
}
