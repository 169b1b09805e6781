using UnityEngine;

namespace Common.DialogNPC
{
    /// <summary>
    /// An NPC the player can talk to, known by its key.
    /// </summary>
    public class DialogNPCHandler : MonoBehaviour
    {
        public string _npcKey;
    }
}
