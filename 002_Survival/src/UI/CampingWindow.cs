using UnityEngine;

namespace UI
{
    /// <summary>
    /// A map scene window prefab, loaded from Resources by MapInstaller and bound as a new copy.
    /// </summary>
    public class CampingWindow : MonoBehaviour
    {
    }
}
