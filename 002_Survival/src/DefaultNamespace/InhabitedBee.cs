using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// The bees living in a building.
    /// </summary>
    public class InhabitedBee : MonoBehaviour
    {
    }
}
