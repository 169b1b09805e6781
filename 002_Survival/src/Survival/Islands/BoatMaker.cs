using Survival.Islands.View;
using UnityEngine;

namespace Survival.Islands
{
    /// <summary>
    /// Stands on an island's prefab where its boat is made.
    /// </summary>
    public class BoatMaker : MonoBehaviour
    {
        public Boat Boat { get; private set; }

        /// <summary>
        /// Makes the island's boat here.
        /// </summary>
        public void Run()
        {
            Boat = gameObject.GetOrAddComponent<Boat>();
        }
    }
}
