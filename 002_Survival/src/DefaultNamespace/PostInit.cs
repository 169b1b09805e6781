using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Finishes setting up a building once it is placed.
    /// </summary>
    public class PostInit : MonoBehaviour
    {
    }
}
