using UnityEngine;

namespace Nordarex.SKYMASTER
{
    /// <summary>
    /// Changes the terrain with the seasons.
    /// </summary>
    public class SeasonalTerrainSKYMASTER : MonoBehaviour
    {
    }
}
