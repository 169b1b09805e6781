using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// What a boiler building shows about its state.
    /// </summary>
    public class BoilInfo : MonoBehaviour
    {
    }
}
