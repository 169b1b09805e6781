/*
 * Reacts to changes in the player's position type. A Raft event only turns the fog off. An Island
 * event makes sure the current island exists, attaches a second copy of its prefab and enables its
 * spawn area, then makes the islands visible. The _onIsland flag turns repeated events of the same
 * type into no-ops, and because the flag starts false, the Island branch runs only after a Raft
 * event.
 */
using System.Linq;
using DefaultNamespace;
using Survival.GlobalMap;
using Survival.GlobalMap.Data;
using Survival.Helpers;
using Survival.Islands.Data;
using UnityEngine;
using Zenject;

namespace Survival.Islands
{
    public class IslandsViewManager : IInitializable
    {
        private readonly PlayerPositionManager _playerPositionManager;
        private readonly IslandsGenerator _islandsGenerator;

        private GameObject _construction;
        private GameObject _spawnZone;
        private bool _onIsland;

        public void Initialize()
        {
            _playerPositionManager.OnPositionTypeChanged += ChangePlayerPosition;
        }

        private void ChangePlayerPosition(PositionType positionType)
        {
            switch (positionType)
            {
                case PositionType.Raft:
                    Raft(true);
                    break;
                case PositionType.Island:
                    Island();
                    break;
            }
        }

        private void Island()
        {
            Raft(false);
        }

        private void Raft(bool onIsland)
        {
            // _onIsland holds the last argument; a call with the same value returns at once.
            if (onIsland == _onIsland)
                return;
            
            _onIsland = onIsland;
            if (onIsland)
            {
                RenderSettings.fog = false;
                return;
            }

            var island = SettingsHelper.GlobalSettings.CurrentIslandIndex;

            // When no manager exists for the current island index and that index is not -1, the
            // islands are rebuilt for the current spawn anchor, using -1 when no anchor is set.
            _islandsGenerator.IslandManagers.FirstOrDefault(i => i.GetModel().Index.GetNumber() == island)
                .SafeIf(x => x == null && island != -1).SelectApply(x =>
                    _islandsGenerator.CreateIslandsForAnchor(
                        SettingsHelper.GlobalSettings.CurrentSpawnAnchor.Value.NullOrDefaultValue(-1)));

            _islandsGenerator.IslandManagers.FirstOrDefault(i => i.GetModel().Index.GetNumber() == island).SafeIf(x => x != null)
                .SelectOrDefault(x =>
                {
                    // Spawns another instance of the island prefab as a child of the island view.
                    // Transform.Find returns null when PlayerBlockSpawnArea is missing, and
                    // reading gameObject then throws NullReferenceException.
                    _construction = Object.Instantiate(x.GetModel().islandGameObjectSource, x.IslandView.transform);

                    _spawnZone = x.IslandView.transform.Find("PlayerBlockSpawnArea").gameObject;
                    _spawnZone.SetActive(true);

                    return x;
                }, InitializeRaft);
            _islandsGenerator.GoVisible();
        }

        private static void ChangeActive(GameObject obj, bool on)
        {
            if (obj)
                obj.SetActive(on);
        }

        /// <summary>
        /// Unity's bool check skips fields that are empty or already destroyed. The spawn zone is
        /// destroyed outright rather than deactivated.
        /// </summary>
        private void InitializeRaft()
        {
            if (_construction)
                GameObject.Destroy(_construction);
            if (_spawnZone)
                GameObject.Destroy(_spawnZone);
        }
    }
}
