using UnityEngine;

namespace Survival.Drawers
{
    /// <summary>
    /// Marks a bucket in the scene; a fish caught on the line jumps into the nearest one.
    /// </summary>
    public class Bucket : MonoBehaviour
    {
    }
}
