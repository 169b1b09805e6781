/*
 * A house inside a place. It gives the house's footprint for point checks, with its size from its
 * own and its parent's scale and its center from its world position, and holds the drop made for
 * it by location id. As a drop generator, Generate marks the drop as made and tells
 * RegenerateAction's listeners, while Destroy clears the drop and the mark.
 */
using UnityEngine;

namespace Location.Places.Houses
{
    public class HouseComponent : MonoBehaviour, DefaultNamespace.IDropGenerator
    {
        [SerializeField] private string _name;

        private BoxCollider _collider;

        public string Name => _name;
        
        public Vector3 GetSize()
        {
            // Needs a parent, and only that one level of parent scale is folded in: a local x
            // scale of 2 under a parent x scale of 3 gives 6.
            var pScale = transform.parent.localScale;
            var scale = transform.localScale;

            var result = new Vector3(scale.x * pScale.x, scale.y * pScale.y, scale.z * pScale.z);
            return result;
        }

        public Vector3 GetCenter()
        {
            var pos = transform.position;

            // A new vector with the same coordinates, so the world position as it is.
            var result = new Vector3(pos.x, pos.y, pos.z);
            return result;
        }

        public BoxCollider GetCollider()
        {
            // The collider is looked up once and cached; if none is found the field stays null and
            // the lookup runs again on the next call.
            if (_collider != null) return _collider;
            _collider = GetComponent<BoxCollider>();

            return _collider;
        }

        [SerializeField] private int _dropSubType;

        private readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> _drop =
            new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();

        /// <summary>
        /// The house's drop (item uids by the id of the location that gave it), whether it was made, and its
        /// kind of drop (a LocationHouseType: a chest, a grave...).
        /// </summary>
        public System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.List<string>> Drop => _drop;

        public bool Generated { get; set; }

        public int DropSubType => _dropSubType;

        public System.Action RegenerateAction { get; set; }

        public void ClearDrop() => _drop.Clear();

        /// <summary>
        /// A second drop for the same id replaces the first.
        /// </summary>
        public void AddDrop(string id, System.Collections.Generic.List<string> drop) => _drop[id] = drop;

        /// <summary>
        /// The house's drop is made again: its listeners hear it.
        /// </summary>
        public void Generate(GameObject go, string unique)
        {
            Generated = true;
            RegenerateAction?.Invoke();
        }

        public void Destroy(GameObject go, string unique)
        {
            ClearDrop();
            Generated = false;
        }
    }
}
