/*
 * An empty MonoBehaviour: it adds no fields or behaviour to its object.
 */
using UnityEngine;

namespace DefaultNamespace
{
    public class RootMotionController : MonoBehaviour
    {
    }
}
