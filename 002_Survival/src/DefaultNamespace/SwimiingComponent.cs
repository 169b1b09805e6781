using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Keeps a building afloat on the water.
    /// </summary>
    public class SwimiingComponent : MonoBehaviour
    {
    }
}
