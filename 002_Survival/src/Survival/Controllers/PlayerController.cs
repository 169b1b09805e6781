using UnityEngine;

namespace Survival.Controllers
{
    /// <summary>
    /// The player's body in the world, known by its player id (the local player's is 0).
    /// </summary>
    public class PlayerController : MonoBehaviour
    {
        public int playerId;

        /// <summary>
        /// Whether it is this device's player; an admin's (cheats: flies without fuel, stays on the level);
        /// a bandit alert on; the raft's build layers; the controller it moves by; its backpack and equipment.
        /// </summary>
        public bool isLocalPlayer => playerId == 0;
        public bool isAdmin;
        public bool isBanditAlert;
        public LayerMask buildBoatLayerMask;
        public global::DefaultNamespace.BaseController MyID;

        [Zenject.Inject(Optional = true)] private Drag.PlayerBackpacks.PlayerBackpacksManager _backpacks;
        public Containers.IStorage Backpack => _backpacks?.SelectedBackpack;
        public Containers.IStorage Equipment => _backpacks?.Equipment;
    }
}
