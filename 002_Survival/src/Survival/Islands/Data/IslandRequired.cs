/*
 * Downloadable asset listing each island's requirements, such as the player level needed, looked
 * up by index.
 */
using System.Collections.Generic;
using System.Linq;
using Survival.Islands.ResOnIsland.Model;
using Survival.Models;
using UnityEngine;
using UnityEngine.Serialization;

namespace Survival.Islands.Data
{
    [CreateAssetMenu]
    public class IslandRequired : DownloadableScriptableObject
    {
        [SerializeField, FormerlySerializedAs("_requirements")]
        private List<IslandRequiredModel> _requirements;

        public IslandRequiredModel GetRequirements(Index number)
        {
            // Single throws unless exactly one entry matches, so a missing or duplicated island
            // fails here and in GetNeedLevel.
            return _requirements.Single(r =>
                r.Index.Archipelago == number.Archipelago && r.Index.Island == number.Island);
        }

        public override void Clear()
        {
            // Empties the list rather than dropping it, so Get keeps working and afterwards
            // returns empty requirements.
            _requirements.Clear();
        }

        public int GetNeedLevel(Index index)
        {
            var result = GetRequirements(index).NeedPlayerLevel;

            return result;
        }

        /// <summary>
        /// The island's requirements; an island with no entry requires nothing.
        /// </summary>
        public IslandRequiredModel Get(Index index) =>
            _requirements?.FirstOrDefault(r => r.Index == index) ?? new IslandRequiredModel { Index = index, Requirements = new List<IslandRequiredModel.Requirement>() };
    }
}
