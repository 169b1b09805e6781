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

        /// <summary>
        /// Told when what the player holds should be shown again.
        /// </summary>
        public event System.Action HandToolUpdated;

        /// <summary>
        /// Puts the player at the position at once.
        /// </summary>
        public void Teleport(Vector3 position)
        {
            transform.position = position;
        }

        public void UpdateHandTool() => HandToolUpdated?.Invoke();

        /// <summary>
        /// The character is alive while it is the scene's player.
        /// </summary>
        public bool IsAlive => I == this;
    }

    public static class IInstance
    {
        /// <summary>
        /// Whether a player character is alive in the scene.
        /// </summary>
        public static bool IsAlive => Player.I != null;
    }
}
