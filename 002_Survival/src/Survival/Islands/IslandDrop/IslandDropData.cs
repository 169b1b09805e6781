using System.Collections.Generic;
using System.Linq;
using Survival.Islands.ResOnIsland.Model;
using Survival.Models;
using UnityEngine;
using UnityEngine.Serialization;

namespace Survival.Islands.IslandDrop
{
    [CreateAssetMenu]
    public class IslandDropData : DownloadableScriptableObject
    {
        [SerializeField, FormerlySerializedAs("_list")]
        private List<IslandDropModel> _list;


        /// <summary>
        /// Throws if the island has no entry or that entry has no resource of the given type.
        /// </summary>
        public int GetMaxResByType(string islandIndex, ResType type)
        {
            var value = _list.Where(x => x.IslandIndex == islandIndex).First().Res.First(x => x.ResType == type).ResAmount;
            return value;
        }

        /// <summary>
        /// The island's container names, in list order; duplicates are kept.
        /// </summary>
        public List<string> GetDropContainers(string islandIndex)
        {
            var list = _list.Where(x => x.IslandIndex == islandIndex).First().DropContainers;
            var result = list.ToList();
            return result;
        }

        /// <summary>
        /// The loot boxes of ruins and of ordinary islands.
        /// </summary>
        public GameDtbInterface.Tables.BoxesOnIslands RuinBoxes;
        public GameDtbInterface.Tables.BoxesOnIslands StandardBoxes;
    }
}
