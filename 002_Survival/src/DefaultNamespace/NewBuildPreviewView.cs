using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// The preview shown while a building is being placed.
    /// </summary>
    public class NewBuildPreviewView : MonoBehaviour
    {
    }
}
