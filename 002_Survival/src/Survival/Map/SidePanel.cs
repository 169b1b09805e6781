using UnityEngine;

namespace Survival.Map
{
    /// <summary>
    /// The side panel of the map screen.
    /// </summary>
    public class SidePanel : MonoBehaviour
    {
        /// <summary>
        /// The storage the map scene's store is made over.
        /// </summary>
        public Transform ReallyStorage;
    }
}
