using UnityEngine;

namespace Survival.Utils
{
    /// <summary>
    /// The game world's settings object, put on the scene by SurvivalInstaller.
    /// </summary>
    public class Settings : MonoBehaviour
    {
    }
}
