using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// The snails living in a building.
    /// </summary>
    public class InhabitedSnell : MonoBehaviour
    {
    }
}
