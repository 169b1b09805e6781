/*
 * An empty MonoBehaviour with no fields or behavior of its own.
 */
using UnityEngine;

namespace DefaultNamespace
{
    public class HideHintEmpty : MonoBehaviour
    {
    }
}
