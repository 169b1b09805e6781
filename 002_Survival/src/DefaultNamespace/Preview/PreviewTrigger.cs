using System.Collections.Generic;
using System.Linq;
using NewBuild.GameDesignerData;
using UnityEngine;

namespace DefaultNamespace.Preview
{
    /// <summary>
    /// The trigger volume of a building preview: it keeps the colliders inside it, leaving out
    /// those on the layers or with the tags the helper asked it to expect.
    /// </summary>
    public class PreviewTrigger : MonoBehaviour
    {
        private readonly List<Collider> _inside = new List<Collider>();
        private readonly HashSet<string> _expectLayers = new HashSet<string>();
        private readonly HashSet<string> _expectTags = new HashSet<string>();

        public void AddExpectLayers(string layer) => _expectLayers.Add(layer);

        public void AddExpectTags(string tag) => _expectTags.Add(tag);

        public bool TriggerState() => Inside().Any();

        public bool TriggerState(string layer) => Inside().Any(c => LayerName(c) == layer);

        public bool TriggerStateExcept(string layer) => Inside().Any(c => LayerName(c) != layer);

        public bool TriggerStateExcept(params string[] layers) => Inside().Any(c => !layers.Contains(LayerName(c)));

        private IEnumerable<Collider> Inside()
        {
            _inside.RemoveAll(c => c == null || !c.gameObject.activeInHierarchy);
            return _inside.Where(c => !_expectLayers.Contains(LayerName(c)) && !_expectTags.Contains(c.tag));
        }

        private static string LayerName(Collider collider) => LayerMask.LayerToName(collider.gameObject.layer);

        private void OnTriggerEnter(Collider other)
        {
            if (!_inside.Contains(other))
                _inside.Add(other);
        }

        private void OnTriggerExit(Collider other) => _inside.Remove(other);

        private void OnDisable() => _inside.Clear();

        /// <summary>
        /// The construction previewed, the grid it snaps to, its instance id and where the cursor
        /// hits, set by the preview that shows it.
        /// </summary>
        public NewConstructionsValue ConstructionsValue;

        public GridType GridType;

        public int id;

        public Vector3 CursorOffset;
    }
}
