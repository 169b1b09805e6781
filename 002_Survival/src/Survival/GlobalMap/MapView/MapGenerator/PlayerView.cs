using UnityEngine;

namespace Survival.GlobalMap.MapView.MapGenerator
{
    /// <summary>
    /// The player's place on the mini map.
    /// </summary>
    public class PlayerView : MonoBehaviour
    {
        /// <summary>
        /// Puts the player's view at that place among the map's layers, so it is drawn above those before it.
        /// </summary>
        public void AddIndex(int index)
        {
            transform.SetSiblingIndex(index);
        }

        /// <summary>
        /// Puts the player's view where the player is: at the raft while on it or moving, else at the player's place.
        /// </summary>
        public void Setup(Data.PositionType state, Transform raft, Transform player)
        {
            var at = state == Data.PositionType.Raft || state == Data.PositionType.InMove ? raft : player;
            transform.position = at.position;
        }
    }
}
