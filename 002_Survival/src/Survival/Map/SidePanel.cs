using UnityEngine;

namespace Survival.Map
{
    /// <summary>
    /// The side panel of the map screen.
    /// </summary>
    public class SidePanel : MonoBehaviour
    {
    }
}
