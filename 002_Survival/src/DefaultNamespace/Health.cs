using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// A building's health: the most it has and what is left.
    /// </summary>
    public class Health : MonoBehaviour
    {
        public int Max;
        public int Current;
    }
}
