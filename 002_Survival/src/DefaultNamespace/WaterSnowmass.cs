using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// The snow and water part of a building.
    /// </summary>
    public class WaterSnowmass : MonoBehaviour
    {
    }
}
