using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Grows coral on a building.
    /// </summary>
    public class CoralProducer : MonoBehaviour
    {
    }
}
