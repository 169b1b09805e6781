using UnityEngine;

namespace DefaultNamespace.Player
{
    /// <summary>
    /// The player's character in the scene; I is the one alive, while there is one.
    /// </summary>
    public class Player : MonoBehaviour
    {
        public static Player I { get; private set; }

        private void Awake()
        {
            I = this;
        }

        private void OnDestroy()
        {
            if (I == this)
                I = null;
        }
    }

    public static class IInstance
    {
        /// <summary>
        /// Whether a player character is alive in the scene.
        /// </summary>
        public static bool IsAlive => Player.I != null;
    }
}
