using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// The controller a player moves by on the level: whose it is (the player id, whether it is this
    /// device's player) and the platform it stands on (-1 for none).
    /// </summary>
    public class BaseController : MonoBehaviour
    {
        public int playerId;
        public bool isLocalPlayer;
        public int platformID;

        public void Init(int id, bool isLocal, int platform)
        {
            playerId = id;
            isLocalPlayer = isLocal;
            platformID = platform;
        }
    }
}
