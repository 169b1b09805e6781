/*
 * Shows a ghost of a construction's preview prefab at a target pose, tinted with either the
 * allowed or the blocked material. Show builds the ghost once per prefab and afterwards only
 * re-tints it. It turns the ghost renderers back on after Hide, keeps only the yaw, and eases the
 * position toward the target, taking the height from the factory. Hide and IsEmpty track
 * visibility through _isActive, and Hide does nothing until Start has run.
 */
using Construct.Model;
using Survival.Views;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.Survival.FreeBuilder.Preview
{
    public class BuilderPreview : MonoBehaviour
    {
        [SerializeField] private Material _right;
        [SerializeField] private Material _wrong;
        public Material MaterialForSelect;
        
        [Inject] private PreviewFactory _factory;
        [Inject] private Movement _movement;
        
        /// <summary>
        /// These are collected in Start, before any ghost exists, so they are the object's own
        /// renderers, inactive ones included.
        /// </summary>
        private MeshRenderer[] _renderer;
        private Transform _transform;
        private GameObject _mesh;
        private MeshRenderer[] _meshRenderers;
        private Material _meshMaterial;
        private bool _isActive = false;
        private float _active = 0;
        private Vector3 _posForGizmo;

        private BuilderPreviewCollider _builderPreviewCollider;
        
        private void Start()
        {
            _renderer = GetComponentsInChildren<MeshRenderer>(true);
            _transform = transform;
        }

        public void Hide()
        {
            if (_renderer == null)
                return;
            _isActive = false;
            foreach (var meshRenderer in _renderer)
                meshRenderer.enabled = false;
            if (_mesh != null && _meshRenderers != null)
                foreach (var meshRenderer in _meshRenderers)
                    meshRenderer.enabled = false;
        }

        public void Right(Construction construction, Vector3 position, Quaternion rotation)
        {
            Show(_right, construction.Preview, position, rotation);
        }

        public void Wrong(Construction construction, Vector3 position, Quaternion rotation)
        {
            Show(_wrong, construction.Preview, position, rotation);
        }

        private void Show(Material material, GameObject prefab, Vector3 position, Quaternion rotation)
        {
            var wasHidden = !_isActive;
            _isActive = true;
            // The prefab name is the identity: the ghost is rebuilt only when the prefab changes;
            // switching between allowed and blocked on the same prefab only swaps the material.
            if (_mesh != null && _mesh.name != prefab.name || _mesh == null)
            {
                if(_mesh != null)
                    Destroy(_mesh);
                
                // Resetting this to the target makes a newly built ghost appear in place instead
                // of sliding over from the old one.
                _posForGizmo = position;
                
                _mesh = Instantiate(prefab, transform);
                _mesh.name = prefab.name;
                _builderPreviewCollider = _mesh.GetComponent<BuilderPreviewCollider>();
                var renderers = _mesh.GetComponentsInChildren<MeshRenderer>(true);
                _meshRenderers = renderers;
                foreach (var meshRenderer in renderers)
                {
                    meshRenderer.tag = "Untagged";
                }
                Tint(material);
            }
            else if (_meshMaterial != material)
            {
                Tint(material);
            }

            // Hide disabled these renderers, so they are turned on again only on the step from
            // hidden to shown.
            if (wasHidden && _meshRenderers != null)
                foreach (var meshRenderer in _meshRenderers)
                    meshRenderer.enabled = true;
            
            // The object's own renderers stay off while the select material is the one shown.
            foreach (var meshRenderer in _renderer)
                meshRenderer.enabled = material != MaterialForSelect;

            var eulerAngles = rotation.eulerAngles;
            _transform.eulerAngles = new Vector3(0, eulerAngles.y, 0);

            // The lerp factor is deltaTime × 3, for example 0.05 at 60 fps, so each frame covers
            // 5% of the remaining distance.
            var lerp = Vector3.Lerp(_posForGizmo, position, Time.deltaTime * 3f);
            _posForGizmo = lerp;
            // The height comes from the factory, not from the target.
            _transform.position = new Vector3(lerp.x, _factory.BoatPositionByPlayer, lerp.z);

            _active = Time.time;
        }

        
        public bool IsEmpty() => !_isActive;

        private void Tint(Material material)
        {
            _meshMaterial = material;
            // Every material slot gets the same material, and the array keeps the slot count and
            // is assigned whole; _meshMaterial lets Show skip re-tinting with the same material.
            foreach (var meshRenderer in _meshRenderers)
            {
                var materials = new Material[meshRenderer.materials.Length];
                for (var i = 0; i < materials.Length; i++)
                {
                    materials[i] = material;
                }

                meshRenderer.materials = materials;
            }
        }

    }
}
