using UnityEngine;

namespace Survival.Controllers
{
    /// <summary>
    /// The player's body in the world, known by its player id (the local player's is 0).
    /// </summary>
    public class PlayerController : MonoBehaviour
    {
        public int playerId;
    }
}
