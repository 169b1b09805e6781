/*
 * Replays a saved builder layout through INewBuild's preview and build calls, one section at a
 * time in the given order. Convert sends pillar types to ConvertPillar and all other types to
 * ConvertOrdinary. Both map the saved position through GetNewPosition, preview a key, move and
 * rotate the inspector, swap in what should be built and end with BuildNowNoChecks on the shared
 * _newBuild.
 */
using System.Linq;
using Construct.Model;
using DefaultNamespace.Data;
using JetBrains.Annotations;
using UnityEngine;

namespace DefaultNamespace
{
    [UsedImplicitly]
    public class ConverterToNewBuild
    {
        private readonly NewBuildData _data;
        private readonly NewBuildSettings _settings;
        private readonly INewBuild _newBuild;
        private readonly Constructions _constructions;

        public void Convert(BuilderJson data)
        {
            foreach (var section in data.Sections)
            {
                if (section.Type == "PILLAR" || section.Type == "PILLAR_FURNITURE")
                {
                    ConvertPillar(section);
                    continue;
                }

                ConvertOrdinary(section);
            }
        }

        /// <summary>
        /// Builds twice at the same spot and angle. The first build follows a swap to the
        /// MinBuilder of the data construction whose Uid is pillar; the second keeps the key's own
        /// preview. It ends by previewing the construction-mode uid. A construction with Uid pillar
        /// must exist, since FirstOrDefault gives null otherwise.
        /// </summary>
        private void ConvertPillar(Section section)
        {
            var key = "pillar: " + section.Key;
            var newBuildValue = _data.Data.Constructions.FirstOrDefault(x => x.Uid == "pillar");
            var position = GetNewPosition(section.Position);
            _newBuild.Preview(key);
            _newBuild.MoveInspector(position);
            _newBuild.RotateInspector(section.Angle);
            _newBuild.SwapPreview(newBuildValue.MinBuilder);
            _newBuild.BuildNowNoChecks();
            var uid = _settings.ConstructionModeUid;
            _newBuild.Preview(key);
            _newBuild.MoveInspector(position);
            _newBuild.RotateInspector(section.Angle);
            _newBuild.BuildNowNoChecks();
            _newBuild.Preview(uid);
        }

        private void ConvertOrdinary(Section section)
        {
            // PROP_WELL sections look up a well_other key; other types join type and key, e.g.
            // type DOOR and key a1 give "DOOR: a1".
            var key = section.Type == "PROP_WELL"
                ? "well_other: " + section.Key
                : section.Type + ": " + section.Key;
            var newBuildValue = _newBuild.GetCopy(key);
            var position = GetNewPosition(section.Position);
            _newBuild.Preview(key);
            _newBuild.MoveInspector(position);
            _newBuild.RotateInspector(section.Angle);
            if (section.Type == "PLAYER_BED")
            {
                _newBuild.SwapPreview(newBuildValue, section.Size.x, section.Size.z);
                _newBuild.BuildNowNoChecks();
                return;
            }

            // Utika is made active only for keys containing one of the listed fragments, and
            // inactive for every other non-bed section.
            var utika = _constructions.GetValue("gameObjectName", "Utika");
            var isUtika = key.Contains("seal_folding") || key.Contains("Пилот") ||
                              key.Contains("слуга") || key.Contains("Жена") || key.Contains("Терпило") ||
                               key.Contains("Истопник");
            utika.SetActive(isUtika);
            if (section.Type == "PROP")
            {
                _newBuild.Preview(key);
                _newBuild.MoveInspector(position);
                _newBuild.RotateInspector(section.Angle);
                _newBuild.SwapPrefabPreview(section.Uid);
                // Each size axis is raised to at least 1.5 and written back into the section, e.g.
                // (0.8, 2, 1) scales as (1.5, 2, 1.5).
                if (section.Size.x < 1.5f)
                    section.Size.x = 1.5f;
                if (section.Size.y < 1.5f)
                    section.Size.y = 1.5f;
                if (section.Size.z < 1.5f)
                    section.Size.z = 1.5f;
                _newBuild.ScalePreview(section.Size);
                _newBuild.BuildNowNoChecks();
                return;
            }

            _newBuild.SwapPreview(newBuildValue);
            _newBuild.BuildNowNoChecks();
        }

        /// <summary>
        /// Divides every axis by 1.2 and flips the sign of x and z, e.g. (12, 6, -24) becomes (-10,
        /// 5, 20).
        /// </summary>
        private Vector3 GetNewPosition(Vector3 position)
        {
            var newPosition = new Vector3
            {
                x = position.x / -1.2f,
                y = position.y / 1.2f,
                z = position.z / -1.2f
            };
            return newPosition;
        }
    }
}
