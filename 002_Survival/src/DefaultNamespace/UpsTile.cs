using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Marks a dune laid over a tile; it keeps the location view it sits under, not the tile.
    /// </summary>
    public class UpsTile : MonoBehaviour
    {
        public Transform _parentView;
    }
}
