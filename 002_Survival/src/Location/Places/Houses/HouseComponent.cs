using UnityEngine;

namespace Location.Places.Houses
{
    public class HouseComponent : MonoBehaviour
    {
        [SerializeField] private string _name;

        private BoxCollider _collider;

        public string Name => _name;
        
        public Vector3 GetSize()
        {
            var pScale = transform.parent.localScale;
            var scale = transform.localScale;

            var result = new Vector3(scale.x * pScale.x, scale.y * pScale.y, scale.z * pScale.z);
            return result;
        }

        public Vector3 GetCenter()
        {
            var pPos = transform.parent.position;
            var pos = transform.position;

            var result = new Vector3(pos.x + pPos.x, pos.y + pPos.y, pos.z + pPos.z);
            return result;
        }

        public BoxCollider GetCollider()
        {
            if (_collider != null) return _collider;
            _collider = GetComponent<BoxCollider>();

            return _collider;
        }
    }
}
