/*
 * A downloadable asset listing enemy blocks by uid, each block holding models per player level.
 * GetModel chooses a block's model for a level. Clear empties only the block list.
 */
using System.Collections.Generic;
using System.Linq;
using Survival.Models;
using UnityEngine;
using UnityEngine.Serialization;

namespace Survival.Ai.Enemy.Models
{
    [CreateAssetMenu(fileName = "New EnemyModels", menuName = "Survival/Enemy/New EnemyModels")]
    public class EnemyModels : DownloadableScriptableObject
    {
        [FormerlySerializedAs("_classification")] [SerializeField]
        private List<EnemyBlock> _enemies;

        /// <summary>
        /// The experience a kill gives is between these.
        /// </summary>
        public int Min;
        public int Max;

        /// <summary>
        /// First throws when no block has this uid.
        /// </summary>
        public EnemyModel GetModel(string uid, int playerLevel =1)
        {
            var block = _enemies.First(f => f.Uid == uid); 
            
            // Level-matching happens only when the block has more models than playerLevel;
            // otherwise the last model is returned. For example, with 3 models and level 1, the
            // model with PlayerLevel 1 is returned, or the last one if none matches. With level 5,
            // the last model is returned.
            return block.Models.Count > playerLevel
                ? block.Models.FirstOrDefault(x => x.PlayerLevel == playerLevel) ?? block.Models.Last()
                : block.Models.Last();
        }

        public EnemyBlock GetBlock(string uid) =>
            _enemies.First(f => f.Uid == uid); 

        /// <summary>
        /// Max throws on an empty list, for example after Clear.
        /// </summary>
        public int GetMaxBotLevel() =>
            _enemies.Max(x => x.MaxBotLevel);

        public List<EnemyBlock> GetAll() =>
            _enemies;

        public override void Clear()
        {
            _enemies.Clear();
        }

        /// <summary>
        /// The enemies in the world now, and the transform of each by its uid.
        /// </summary>
        public readonly List<EnemyModel> Collection = new List<EnemyModel>();

        public readonly Dictionary<string, Transform> CachedTransforms = new Dictionary<string, Transform>();

        /// <summary>
        /// Always asks for player level 1.
        /// </summary>
        public EnemyModel GetBy(string uid) => GetModel(uid);
    }
}
