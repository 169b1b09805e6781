using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// A construction's part that holds the construction's view (whose child "Point" is its head).
    /// </summary>
    public class NewElementData : MonoBehaviour
    {
        public GameObject BuildingView;
    }
}
