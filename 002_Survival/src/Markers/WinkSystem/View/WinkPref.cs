/*
 * Exposes the mesh of a MeshFilter for reading and replacing, and the material of a MeshRenderer
 * for reading, both assigned in the inspector.
 */
using UnityEngine;

namespace Markers.WinkSystem.View
{
    public class WinkPref : MonoBehaviour
    {
        [SerializeField]
        private MeshFilter _meshFilter;
        [SerializeField]
        private MeshRenderer _meshRenderer;

        public Mesh Mesh
        {
            get => _meshFilter.mesh;
            set => _meshFilter.mesh = value;
        }

        public Material Material
        {
            get => _meshRenderer.material;
        }
    }
}
