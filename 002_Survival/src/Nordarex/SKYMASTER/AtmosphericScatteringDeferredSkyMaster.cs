using UnityEngine;

namespace Nordarex.SKYMASTER
{
    /// <summary>
    /// Deferred atmospheric scattering of the volumetric lighting.
    /// </summary>
    public class AtmosphericScatteringDeferredSkyMaster : MonoBehaviour
    {
    }
}
