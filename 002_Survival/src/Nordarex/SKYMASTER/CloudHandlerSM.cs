using UnityEngine;

namespace Nordarex.SKYMASTER
{
    /// <summary>
    /// Handles the volumetric shader clouds of the sky.
    /// </summary>
    public class CloudHandlerSM : MonoBehaviour
    {
    }
}
