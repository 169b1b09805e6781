using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Holds the placement markers of the ground floor as children of Position.
    /// </summary>
    public class PositionHolder
    {
        public GameObject Position;
    }
}
