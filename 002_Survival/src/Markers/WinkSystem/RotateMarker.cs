using UnityEngine;

namespace Markers.WinkSystem
{
    /// <summary>
    /// Keeps a highlight at its offset from what it turns about, turning with it.
    /// </summary>
    public class RotateMarker : MonoBehaviour
    {
        private Vector3 _offset;
        private Transform _around;

        public void Construct(Vector3 offset, Transform around)
        {
            _offset = offset;
            _around = around;
        }

        private void LateUpdate()
        {
            if (_around == null)
                return;
            transform.position = _around.position + _around.rotation * _offset;
            transform.rotation = _around.rotation;
        }
    }
}
