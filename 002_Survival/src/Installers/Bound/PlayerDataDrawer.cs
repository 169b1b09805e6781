using UnityEngine;

namespace Installers
{
    /// <summary>
    /// A part of the game world that SurvivalInstaller puts on the scene.
    /// </summary>
    public class PlayerDataDrawer : MonoBehaviour
    {
    }
}
