using UnityEngine;

namespace Survival.Ai.Components.Behaviour
{
    /// <summary>
    /// A ladder a bot can climb.
    /// </summary>
    public class LadderForBot : MonoBehaviour
    {
        /// <summary>
        /// Whether the player is on the ladder (the bot then waits).
        /// </summary>
        public bool _isPlayer;
    }
}
