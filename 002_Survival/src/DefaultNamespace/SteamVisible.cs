using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Shows a building's steam only when it is seen.
    /// </summary>
    public class SteamVisible : MonoBehaviour
    {
    }
}
