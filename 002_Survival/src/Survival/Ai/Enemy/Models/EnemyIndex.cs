using System;
using UnityEngine;

namespace Survival.Ai.Enemy.Models
{
    [Serializable]
    public class EnemyIndex
    {
        public string Uid;
        public int Level;
        [HideInInspector] public string UniqueUid; 
        
        /// <summary>
        /// Level 0 gives the bare Uid, so "wolf" with Level 3 gives "wolf_3" and Level 0 gives
        /// "wolf".
        /// </summary>
        public string Index => $"{Uid}{(Level == 0 ? "" : $"_{Level}")}";
        
        /// <summary>
        /// Equality goes by Index only, so UniqueUid is ignored and two nulls compare equal.
        /// </summary>
        public static bool operator ==(EnemyIndex x, EnemyIndex y) =>
            x?.Index == y?.Index;

        public static bool operator !=(EnemyIndex x, EnemyIndex y) => 
            !(x == y);

        public string ToString() => Index;

        /// <summary>
        /// Where the enemy stands: the kind of enemy the island gives it.
        /// </summary>
        public EnemyIslandIndex IslandIndex = new EnemyIslandIndex();

        /// <summary>
        /// Raised when the enemy's place on the map is to be redrawn.
        /// </summary>
        public event Action MapUpdated;

        public void UpdateMap() => MapUpdated?.Invoke();
    }
}
