using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Food that falls to a building.
    /// </summary>
    public class FoodFromSpace : MonoBehaviour
    {
    }
}
