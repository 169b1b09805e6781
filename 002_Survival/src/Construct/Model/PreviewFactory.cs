using System.Collections.Generic;
using UnityEngine;

namespace Construct.Model {
    /// <summary>
    /// Builds preview objects for constructions, caching meshes by string key.
    /// </summary>
    public class PreviewFactory {
        private readonly Dictionary<string, GameObject> _meshes;

        public GameObject Get(Construction construction) => default;
        /// <summary>
        /// Adds a collider so the preview can be hit by builder casts.
        /// </summary>
        private void AddBuilderPreviewCollider(GameObject instance) { }

        /// <summary>
        /// The height of the boat where the player stands; previews are shown at it.
        /// </summary>
        public float BoatPositionByPlayer;
    }
}
