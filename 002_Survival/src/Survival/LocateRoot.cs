using UnityEngine;

namespace Survival
{
    /// <summary>
    /// Marks the root of the location the player is on.
    /// </summary>
    public class LocateRoot : MonoBehaviour
    {
    }
}
