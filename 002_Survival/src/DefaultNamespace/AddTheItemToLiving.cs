using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Hands items to the creatures living in a building.
    /// </summary>
    public class AddTheItemToLiving : MonoBehaviour
    {
    }
}
