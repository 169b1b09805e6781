using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// The wear of a boiler building.
    /// </summary>
    public class BoilDurability : MonoBehaviour
    {
    }
}
