using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Parts of a building that come off when it is wrecked.
    /// </summary>
    public class RemovableParts : MonoBehaviour
    {
    }
}
