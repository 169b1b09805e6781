using UnityEngine;

namespace Survival.Windows.Panels
{
    /// <summary>
    /// The Christmas tree in the scene.
    /// </summary>
    public class ChristmasTreeView : MonoBehaviour
    {
    }
}
