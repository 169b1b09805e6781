/*
 * Base for world-space sprite markers. It holds the squared show distances, a
 * MaterialPropertyBlock and the shown flag, and leaves rendering, pivot and look behaviour to
 * subclasses.
 */
using UnityEngine;

namespace Markers.WinkSystem.View
{
    public abstract class AbstractSpriteMarker : MonoBehaviour
    {
        protected float _minSqrDistance;
        protected float _maxSqrDistance;
        public bool _show;
        protected MaterialPropertyBlock _propBlock;

        public void ChangeOn(bool on)
        {
            // The property block is created lazily so it exists before the Property hook runs.
            Init();
                Property();
                _show = on;
                gameObject.SetActive(on);
        }

        public void SetDistance(float max, float min = 0)
        {
            // Values under 2 are stored as given and all others are squared, so 30 becomes 900
            // while 1.3 stays 1.3.
            _maxSqrDistance = max < 2 ? max : max * max;
            _minSqrDistance = min < 2 ? min : min * min;
        }

        private void Init()
        {
            _propBlock ??= new MaterialPropertyBlock();
        }

        public abstract void SetMaterial(Material material);

        private void Awake()
        {
            // New instances start with their visuals hidden.
            UnShow();
        }

        public abstract void LookAt(Vector3 cameraDirection, Vector3 target);

        public void UnShow()
        {
            Show(false);
        }

        protected abstract void Property();
        public abstract Vector3 GetPivotPosition();

        protected void SetProperty(SpriteRenderer render)
        {
            render.SetPropertyBlock(_propBlock);
        }

        protected abstract void Show(bool on);
    }
}
