using UnityEngine;

namespace Survival.GameOver
{
    /// <summary>
    /// A panel of the respawn window.
    /// </summary>
    public class RespawnPanelView : MonoBehaviour
    {
    }
}
