using UnityEngine;

namespace Survival
{
    /// <summary>
    /// The game world's saver on the scene.
    /// </summary>
    public class Saver : MonoBehaviour
    {
    }
}
