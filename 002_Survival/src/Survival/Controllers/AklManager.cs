using UnityEngine;

namespace Survival.Controllers
{
    /// <summary>
    /// The player's common animator (raft, speed, jump), the one under the player's character.
    /// </summary>
    public static class AklManager
    {
        public static Animator AnimCommon => DefaultNamespace.Player.Player.I != null
            ? DefaultNamespace.Player.Player.I.GetComponentInChildren<Animator>()
            : null;
    }
}
