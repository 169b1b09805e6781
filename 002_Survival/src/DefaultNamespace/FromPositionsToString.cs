using System.Linq;
using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// The raft's platform as an analytics record: its size, then its positions in the platform's own
    /// space.
    /// </summary>
    public class FromPositionsToString
    {
        private readonly string _text;

        public FromPositionsToString(Vector3[] positions, int size, Transform coordinateSystem)
        {
            _text = size + ":" + string.Join(";", positions.Select(p => (coordinateSystem == null ? p : coordinateSystem.InverseTransformPoint(p)).ToString()));
        }

        public override string ToString() => _text;
    }
}
