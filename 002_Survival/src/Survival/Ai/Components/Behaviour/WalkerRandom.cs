using UnityEngine;

namespace Survival.Ai.Components.Behaviour
{
    /// <summary>
    /// Walks an enemy between random points.
    /// </summary>
    public class WalkerRandom : MonoBehaviour
    {
    }
}
