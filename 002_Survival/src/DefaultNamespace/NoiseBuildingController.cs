using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// The noise a building makes.
    /// </summary>
    public class NoiseBuildingController : MonoBehaviour
    {
    }
}
