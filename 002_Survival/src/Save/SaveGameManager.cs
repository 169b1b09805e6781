/*
 * Saves and restores a survival session through IDataService keys: the player's position and
 * statuses, statistics, play time and the map's containers. After injection, Subscribe ties Save
 * to pausing and to the installer's quit event, and Dispose unhooks the quit event. Save writes
 * containers and player data first, then SavePlayerPosition writes the start data and, after a 0.1
 * s delay unless quitting, the play time, status and statistics. Load restores statuses and
 * containers and marks badly damaged buildings for repair. Placement code puts the player back at
 * the saved position or onto free ground near a reserved build, and a death or an out-of-range
 * height sends it to Respawn, which wipes the save.
 */
using System;
using System.Linq;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Signals;
using Adrvertise;
using Containers;
using Containers.Controllers;
using DefaultNamespace;
using DefaultNamespace.Data;
using DefaultNamespace.Exp;
using DefaultNamespace.Survival;
using DefaultNamespace.Survival.GameOver;
using Dublons.Signals;
using LoadLevelManager;
using LoadLevelManager.Signals;
using Observer.Interfaces;
using Other;
using Other.StringSupport;
using Save.Models;
using Setting.Models;
using Statistics;
using Statistics.Signals;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using Survival.MapEvents;
using Survival.Models;
using Survival.Scales;
using Survival.Scales.Interfaces;
using Survival.Signals;
using Survival.Views;
using UnityEngine;
using Zenject;

namespace Save
{
    /// <summary>
    /// Implements ITickable so Tick mirrors the shared total play time into the player record every
    /// frame, and IDisposable so Dispose can unhook the quit save.
    /// </summary>
    public class SaveGameManager : ITickable, IDisposable
    {
        /// <summary>
        /// Static, so it applies to every instance; when set, CreateSandbox builds the sandbox
        /// containers, and Load skips LoadFull once the sandbox key is stored.
        /// </summary>
        public static bool SandboxEnabled;

        private readonly ContainersFactory _containers;
        private readonly IDataService _dataService;
        private readonly StartIngridients _startIngredients;
        private readonly StatisticsInc _statisticsInc;
        private readonly StatisticsManager _statisticsManager;
        private readonly StatusesSettings _statusesSettings;
        private readonly LevelManager _levelManager;
        private readonly WorldTimeManager _worldTimeManager;
        private readonly PlayerManager _playerManager;
        private readonly UnloadLevel _unLoadLevel;
        private readonly MapEventsManager _eventsManager;
        private readonly Pause _pause;
        private readonly AnalyticsRaft _analytics;
        private readonly ExpData _levels;
        private readonly PlayerStatus _playerStatus;
        private readonly ScoreItemsForGameOver _scoreItemsForGameOver;
        private readonly HealthRegenerationSettings _healthRegenerationSettings;
        private readonly ICharacteristicManager _characteristicsManager;
        private readonly PlayerBackpacksManager _playerBackpacksManager;
        private readonly TimeExit _timeExit;
        private readonly PlayerLookAt _playerLookAt;
        private readonly NewBuildProxyBuilder _newBuild;
        private readonly NewBuildProxyHelper _newBuildHelper;
        private readonly DublonSignals _dublonSignals;

        /// <summary>
        /// Play-time value at the last statistics write; WriteTimeAndStatuses adds only the whole
        /// seconds since then to TimeInGame.
        /// </summary>
        private double _previous;
        private PlayerJson _playerJson;
        private Action _stepDone;
        private IObserverLite<float> _worldTime;
        private IObserverLite<float> _totalPlayerTime;
        /// <summary>
        /// Set by the quit handler and never cleared, so from then on every position save writes
        /// time and statuses at once instead of through the delayed call.
        /// </summary>
        private bool _quitting;
        /// <summary>
        /// Stored as true only after CreateSandbox has saved the new sandbox containers.
        /// </summary>
        private const string SAVE_KEY_SANDBOX = "save.sandbox.building";

        /// <summary>
        /// The lost constructor's subscriptions: the game saves as it pauses and as the application quits; the
        /// play time it saves is the shared one, kept in the player's record as it ticks.
        /// </summary>
        [Inject]
        private void Subscribe(Observer.ObserverManager observers)
        {
            _totalPlayerTime = observers.GetObserver<float>(TimeObserver.TotalPlayerTime);
            // Tick writes its seconds into this record, so it has to be set before the first tick.
            _playerJson = _playerManager.GetPlayerJson();
            _pause.Listen(OnPause);
            Installers.SurvivalInstaller.OnQuit += SurvivalInstallerOnOnQuit;
        }

        /// <summary>
        /// Saves only on the switch into pause and only while a player exists; resuming writes
        /// nothing.
        /// </summary>
        private void OnPause(bool paus)
        {
            if (paus && _playerManager != null && _playerManager.Player != null)
            {
                Save();
            }
        }

        /// <summary>
        /// The level is gone (its scene's context disposes it): the unload state ends and the quit saves it no more.
        /// </summary>
        public void Dispose()
        {
            _unLoadLevel.Dispose();
            Installers.SurvivalInstaller.OnQuit -= SurvivalInstallerOnOnQuit;
        }

        private void SurvivalInstallerOnOnQuit()
        {
            // Set before Save so SavePlayerPosition writes the time data immediately rather than
            // scheduling it.
            _quitting = true;
            Save();
        }

        public PlayerJson GetPlayer() => _playerJson;

        /// <summary>
        /// Moves the player to a spot from GetPositionAboveGround and verifies it: no ground within
        /// 20 units below the raised spot makes the method call itself again, a failed TryLoad goes
        /// to Respawn, and otherwise four corner probes decide whether the player is snapped to the
        /// build centre and saved or TimeExit is started.
        /// </summary>
        private void SetPlayerOnFreePosition()
        {
            var player = _playerManager.Player;
            var playerTransform = player.transform;
            var newPosition = _newBuildHelper.GetPositionAboveGround(false);
            var newPos = newPosition.ToVector3().ToVector2();
            // Compared in 2D after ToVector2; under 0.4 units counts as the player's current
            // place, and the target is then shifted 10 units along x.
            bool isSamePos = newPos.Distance(playerTransform.position.ToVector3().ToVector2()) < 0.4f;

            if (isSamePos)
            {
                newPosition += new Vector3(10, 0, 0);
            }

            // The raised point is both the dublon position registered below and the origin of the
            // ground ray.
            var pos = newPosition.AddHeight(4);
            _dublonSignals.RegisterPosition(pos);

            if (!Physics.Raycast(pos, newPosition.Down(), out var hit, 20))
            {
                SetPlayerOnFreePosition();
                return;
            }

            // Rotation is zeroed before LookAtCreateVector turns the player toward the target.
            playerTransform.rotation = Quaternion.Euler(Vector3.zero);
            _playerLookAt.LookAtCreateVector(newPosition);

            var camera = _playerManager.InnerCamera;
            camera.m_YAxis.Value = 0;
            // Only the hit's height survives: ToVector3XZ rebuilds the position from newPosition
            // with the hit height plus 1.5 as its y argument.
            var position = hit.point.AddHeight(1.5f);
            position = newPosition.ToVector3().ToVector3XZ(position.y);
            player.Teleport(position);

            // Failure here wipes or resets the save through Respawn and fires the level unload
            // instead of placing the player.
            if (!_newBuild.TryLoad(position, 6, TreeType.Any, out var buildHelper))
            {
                Respawn();
                return;
            }

            // The build centre's x and z are where the player is snapped if a clear corner lies
            // near a model.
            var x = buildHelper.CenterPosition.x;
            var z = buildHelper.CenterPosition.z;
            var playerPos = position.AddHeight(1).ToVector2();
            Vector3 pos1 = position.AddHeight(1) + new Vector3(1, 0, 1);
            Vector3 pos2 = position.AddHeight(1) + new Vector3(-1, 0, -1);
            Vector3 pos3 = position.AddHeight(1) + new Vector3(-1, 0, 1);
            Vector3 pos4 = position.AddHeight(1) + new Vector3(1, 0, -1);

            // Each corner, one unit off on x and z from a point 1 above the player, is probed 5
            // units straight up on every layer.
            var pos2Ray = Physics.RaycastAll(pos2, Vector3.up, 5).ToList();
            var pos1Ray = Physics.RaycastAll(pos1, Vector3.up, 5).ToList();
            var pos3Ray = Physics.RaycastAll(pos3, Vector3.up, 5).ToList();
            var pos4Ray = Physics.RaycastAll(pos4, Vector3.up, 5).ToList();

            var checkPos = new[] {pos1Ray, pos2Ray, pos3Ray, pos4Ray};
            // Only Small and Ground models are candidates; the loop below uses just the first of
            // them for every corner.
            var newPlaces = buildHelper.Models.Where(item => item.ModelType is NewBuildModelType.Small
                    or NewBuildModelType.Ground)
                .ToList();

            foreach (var check in checkPos)
            {
                // A corner with any hit is skipped; FirstOrDefault gives default for no hits, so a
                // hit whose transform sits exactly at the origin also counts as clear.
                var got = check.Select(cornerHit => cornerHit.transform.position.ToVector3()).FirstOrDefault();
                if (!got.Equals(default))
                    continue;

                // No candidate model leaves the default position, and the whole placement starts
                // over.
                var arm = newPlaces.Select(item => item.Position).FirstOrDefault();

                if (arm.Equals(default))
                {
                    SetPlayerOnFreePosition();
                    return;
                }

                // Example: a model 0.6 units from the player's raised 2D position snaps the
                // player; one 1.5 units away skips to the next corner.
                var seg = arm.Distance(playerPos);

                if (seg > 1)
                    continue;

                // Only x and z change; the height stays where Teleport left it, and the position
                // is recorded in PlayerStatus before being saved.
                _playerManager.Player.transform.position =
                    new Vector3(x, _playerManager.Player.transform.position.y, z);
                _playerStatus.LastPosition = playerTransform.position;
                SavePlayerPosition();
                return;
            }

            // Reached when every corner is blocked or the first model is more than 1 unit away.
            _timeExit.Start();
        }

        /// <summary>
        /// Picks the place whose CheckTransform is nearest to playerPos in the horizontal plane,
        /// then casts from 3 units above it downward for up to 200 units on the Player layer. An
        /// empty list or a hit returns true; a miss moves the player through
        /// SetPlayerOnFreePosition and returns false, which LoadRaft takes as already handled.
        /// </summary>
        private bool CheckPlayerPositionFree(Vector3 playerPos, System.Collections.Generic.List<NewBuildFullValue> places)
        {
            NewBuildFullValue closest = null;

            foreach (var item in places)
            {
                // Both positions are flattened to the player's height, so only horizontal distance
                // decides the nearest place.
                var checkPosition = item.CheckTransform.position.ToVector3XZ(playerPos.y);
                var cleanSpacePosition = item.CleanSpace.position.ToVector3XZ(playerPos.y);

                if (closest == null)
                {
                    closest = item;
                    continue;
                }

                // From the second item onward, an item replaces the current best when its
                // CheckTransform is nearer than the current best's CheckTransform.
                var closets = playerPos.Distance(closest.CheckTransform.position.ToVector3XZ(playerPos.y));
                var distance = playerPos.Distance(checkPosition);

                if (distance < closets)
                {
                    closest = item;
                }
            }

            if (closest == null)
                return true;

            var closetPosition = closest.CheckTransform.position;
            // Vector3.up * -100 only sets the direction; the cast length is the 200 passed to
            // Raycast.
            var ray = new Ray(closetPosition + Vector3.up * 3, Vector3.up * -100);

            if (!Physics.Raycast(ray, out var hit, 200, LayerMask.GetMask("Player")))
            {
                SetPlayerOnFreePosition();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Order: the map's build data is gathered and handed to GetMapInformations, the player's
        /// data is saved, the containers are fully saved, and then position and time data are
        /// written.
        /// </summary>
        public void Save()
        {
            var builds = _containers.Controller.GetMapBuildInformations();
            _containers.Controller.GetMapInformations(builds);
            // The player's record is written from the live player (dublons, experience) before the containers go into it.
            _playerManager.SaveData();
            _containers.Saver.SaveFull();
            SavePlayerPosition();
        }

        /// <summary>
        /// Writes nothing at all without a player, not even statuses or statistics.
        /// </summary>
        private void SavePlayerPosition()
        {
            if (_playerManager.Player == null)
                return;

            var position = _playerManager.Player.transform.position;

            // A dead player or one outside y -40..40 triggers Respawn, which clears the save keys;
            // nothing further is written then.
            if (_playerStatus.Dead || position.y < -40 || position.y > 40)
            {
                Respawn();
                return;
            }

            var serialized = JsonUtility.ToJson(_statusesSettings, true);
            _dataService.SaveString("statuses", serialized);
            // The environment enum is stored by name, the same ToString form Create and LoadRaft
            // use.
            _startIngredients.LastScene = _levelManager.CurrentEnvironment.ToString();
            // The saved position is PlayerStatus.LastPosition, not the transform read above; the
            // transform only feeds the death and height check.
            _startIngredients.LastPosition = _playerStatus.LastPosition;
            _startIngredients.Sandbox = _levelManager.CurrentEnvironment == EnvironmentType.Sandbox;
            var serializedPlayer = JsonUtility.ToJson(_startIngredients);
            _dataService.SaveObject(ItemsAsset.LocalStorageKeys.START_INGRIDIENTS, serializedPlayer);

            // Load holds this false while restoring and sets it true at its end; here it is set
            // true before the time data is written.
            _statisticsManager.SaveDublonsCountOnApll = true;
            // Delayed 0.1 s during play, so time, status and statistics are written after the other
            // saves; on quit they are written at once.
            if (_quitting)
            {
                WriteTimeAndStatuses();
                return;
            }

            Invoker.Instance.Once(0.1f, _ => WriteTimeAndStatuses());
        }

        private void WriteTimeAndStatuses()
        {
            // Example: previous 100.7 and current 160.2 add (int)160 - (int)100 = 60 seconds; the
            // fractions are dropped, and previous then becomes 160.2.
            _statisticsManager.TimeInGame.Inc((int) _totalPlayerTime.Value - (int) _previous);
            _previous = _totalPlayerTime.Value;

            // Cast to int, so the stored total drops any fraction of a second.
            _playerStatus.AllGameTimeInSeconds = (int) _totalPlayerTime.Value;

            var serialized = JsonUtility.ToJson(_playerStatus);
            _dataService.SaveObject("playerStatus", serialized);

            var stats = _statisticsManager.ToSaveJson();
            _dataService.SaveString("statistic", stats);

            _playerManager.SaveReplenishRestoreTime();
        }

        /// <summary>
        /// Restores statuses, then assets, then the containers unless the sandbox is enabled and
        /// already created; a missing player is only logged, and loading goes on.
        /// </summary>
        public void Load()
        {
            _statisticsManager.SaveDublonsCountOnApll = false;
            LoadStatuses();
            _containers.Loader.LoadAssets();
            var player = _playerManager.Player;

            if (player == null)
                Debug.LogError("player == null");

            if (!SandboxEnabled || !_dataService.HasKey(SAVE_KEY_SANDBOX))
            {
                _containers.Saver.LoadFull();
                // Example: health 10 or below needs repair and 11 stays as is; oil receivers are
                // never touched.
                var buildingsToRepair = _containers.Controller.BuildingContainers.Where(v => v.HealthLeft <= 10);

                foreach (var container in buildingsToRepair)
                {
                    if (container.Type == TypeBuilding.OilReceiver)
                        continue;

                    // Repair state: no health left, flagged for repair and deactivated.
                    container.HealthLeft = 0;
                    container.NeedRepair = true;
                    container.Activate = false;
                }
            }

            _statisticsManager.SaveDublonsCountOnApll = true;
            // The loaded play time is counted already; the saves add only what is played after.
            _previous = _totalPlayerTime.Value;
        }

        private void LoadStatuses()
        {
            if (!_dataService.HasKey("statuses"))
                return;

            var statuses = _dataService.GetObject("statuses");
            // FromJsonOverwrite fills the existing object in place, so fields absent from the
            // saved JSON keep their current values.
            JsonUtility.FromJsonOverwrite(statuses, _statusesSettings);
        }

        /// <summary>
        /// Restore path for a returning session: places the player, reloads saved items and
        /// statuses, completes pending delayed map events and broadcasts a local time scale of 7.
        /// </summary>
        private void Loading()
        {
            LoadRaft();
            LoadSavedItems();
            LoadStatuses();
            _eventsManager.FinishAllDelayEvents();
            LocalTimeScaleSignal.Broadcast(7);
        }

        private void Respawn()
        {
            ClearAfterRespawn(_statusesSettings.RespawnType);
        }

        /// <summary>
        /// The branch depends only on whether an AsteruskController exists in the scene; both
        /// branches fire the level unload when one is held.
        /// </summary>
        private void ClearAfterRespawn(RespawnType type)
        {
            var isTutorial = UnityEngine.Object.FindObjectOfType<AsteruskController>();

            // In the tutorial only its progress is reset to -1 and saved, leaving the other save
            // keys in place.
            if (isTutorial)
            {
                isTutorial.SaveInstance.Progress = -1;
                _dataService.SaveObject("TutorialProgress", JsonUtility.ToJson(isTutorial.SaveInstance));
                _unLoadLevel?.Fire();
            }
            else
            {
                // Outside the tutorial the start data, backpack space, containers, saved items,
                // statuses, statistics and anchor places are cleared, and PlayerStatus is reset
                // and written with zero play time.
                _dataService.ClearString(ItemsAsset.LocalStorageKeys.START_INGRIDIENTS);
                _dataService.ClearString(BackpackSaveKeys.BACKPACK_SPACE_SAVE_KEY);
                _dataService.ClearString(ContainersSaveKeys.CONTAINERS);
                _dataService.ClearString("savedItems");
                _dataService.ClearString("SaveStatuses");
                _dataService.ClearString("statistic");
                _dataService.ClearString("placesToAnchor");
                _playerStatus.AllGameTimeInSeconds = 0;
                _playerStatus.SetDefaults();
                _dataService.SaveObject("playerStatus", JsonUtility.ToJson(_playerStatus));
                _analytics.OnReloadScene();
                _unLoadLevel?.Fire();
            }
        }

        private void LoadSavedItems()
        {
            // Drag and selection are cancelled even when nothing was saved.
            DragCancelSignal.Broadcast(false);
            ItemsSelectedSignal.Broadcast(false);

            if (!_dataService.HasKey(ItemsAsset.LocalStorageKeys.SAVED_ITEMS))
                return;

            var savedItems = _dataService.GetObject(ItemsAsset.LocalStorageKeys.SAVED_ITEMS);
            var result = savedItems.FromJson<SavedItemJson>();
            var list = result.GetList();
            
            // Backpack contents come back through LoadSpace, and the held tool is refreshed
            // afterward.
            _playerBackpacksManager.LoadSpace();

            _playerManager.Player.UpdateHandTool();
        }

        /// <summary>
        /// True for exactly three item ids: ALUMINIUM_ROD, CHIP and LEVER.
        /// </summary>
        private bool UnnecessaryThing(string uid) => uid is ItemsAsset.ItemTrinity.ALUMINIUM_ROD or ItemsAsset.ItemTrinity.CHIP or ItemsAsset.ItemTrinity.LEVER;

        /// <summary>
        /// Runs every frame; the record holds the whole seconds of the shared play time, with
        /// fractions dropped.
        /// </summary>
        public void Tick()
        {
            _playerJson.Seconds = (int) _totalPlayerTime.Value;
        }

        private void SaveUseAtlases()
        {
            var atlases = new UsingAtlases
            {
                CraftMachineAtlas = SprAtlases.CraftMachine,
                CreateMaterialAtlas = SprAtlases.CreateMaterial,
                UpgradeMaterialAtlas = SprAtlases.UpgradeMaterial,
                AnchorAtlas = SprAtlases.Anchor,
                EnergyBarAtlas = SprAtlases.EnergyBar,
                UnityAtlas = SprAtlases.Unite,
                JetpackAtlas = SprAtlases.Jetpack,
            };

            // Writes only when the key already exists, so it refreshes a stored atlas record but
            // never creates one.
            if (_dataService.HasKey(UsingAtlases.KEY))
            {
                var serialized = JsonUtility.ToJson(atlases);
                _dataService.SaveObject(UsingAtlases.KEY, serialized);
            }
        }

        /// <summary>
        /// The PLAY key marks an existing session, in which case Loading restores it. Otherwise the
        /// flag is stored first, then come atlases, the sandbox, player placement and first-start
        /// data with the Raft scene, and finally the plot tutorial info.
        /// </summary>
        private void Create()
        {
            var key = "PLAY";
            if (_dataService.HasKey(key))
            {
                Loading();
                return;
            }

            _dataService.SaveBool(key, true);

            SaveUseAtlases();

            CreateSandbox();

            LoadRaft();

            var start = new StartIngridients {IsFirstStart = true, PlayerJson = _playerJson, LastScene = EnvironmentType.Raft.ToString()};
            var serialized = JsonUtility.ToJson(start);
            _dataService.SaveObject(ItemsAsset.LocalStorageKeys.START_INGRIDIENTS, serialized);

            _dublonSignals.AddInfo(new PlotTutorial());
        }

        private void CreateSandbox()
        {
            if (!SandboxEnabled)
                return;

            var controller = _containers.Controller;
            // The item pool is restored before the blueprint container is built, and the rewards
            // are made from the blueprint's assigned items.
            controller.ItemsPool.RestoreAll();

            var blueprint = _containers.Factory.CreateBlueprintContainer();
            var rewards = _containers.Factory.AddRewardsForNewPlayer(blueprint.Assigned);
            controller.AddContainer(blueprint);
            controller.AddContainer(rewards);

            // Saved before the key is set, so the key is present only once the containers are
            // written.
            Save();
            _dataService.SaveBool(SAVE_KEY_SANDBOX, true);
        }

        /// <summary>
        /// Places the player on load. A tutorial below progress 2 marks the tutorial as the last
        /// scene; missing start data, a zero last position or a death send the player to free
        /// ground; a place check that already moved the player ends here; otherwise the player's
        /// transform goes to the saved position.
        /// </summary>
        private void LoadRaft()
        {
            var isTutorial = UnityEngine.Object.FindObjectOfType<AsteruskController>();

            if (isTutorial && isTutorial.SaveInstance.Progress < 2)
            {
                _startIngredients.LastScene = EnvironmentType.Tutorial.ToString();
            }

            // The key only gates this step; the position itself comes from the in-memory
            // _startIngredients.
            if (!_dataService.HasKey(ItemsAsset.LocalStorageKeys.START_INGRIDIENTS))
            {
                SetPlayerOnFreePosition();
                return;
            }

            var lastPosition = _startIngredients.LastPosition;

            // A zero vector is treated as no position, so a save exactly at the origin is also
            // re-placed.
            if (lastPosition == Vector3.zero)
            {
                SetPlayerOnFreePosition();
                return;
            }

            var playerPos = _newBuildHelper.CurrentReservedGround;
            if (!CheckPlayerPositionFree(lastPosition, playerPos))
                return;

            // Progress below -1 is raised to -1; values of -1 or more are kept.
            if (isTutorial && isTutorial.SaveInstance.Progress < -1)
                isTutorial.SaveInstance.Progress = -1;

            if (_playerStatus.Dead)
                SetPlayerOnFreePosition();
            else
                _playerManager.Player.transform.position = lastPosition;
        }

        /// <summary>
        /// What the HUD reads of the game: the global map's raft and position, the player's onboarding,
        /// quests and swim level.
        /// </summary>
        public readonly GlobalMapSave GlobalMap = new GlobalMapSave();
        public readonly PlayerSettingsSave PlayerSettings = new PlayerSettingsSave();
        public readonly QuestsSave Quests = new QuestsSave();
        public readonly CharacterSettingsSave CharacterSettings = new CharacterSettingsSave();

        /// <summary>
        /// Plain holders created with the manager; nothing in this class fills or saves them.
        /// </summary>
        public class GlobalMapSave
        {
            public readonly Observer.Models.Observable<bool> OnRemoteRaftFree = new Observer.Models.Observable<bool>(false);
            public readonly Observer.Models.Observable<Survival.GlobalMap.Data.PositionType> PositionType = new Observer.Models.Observable<Survival.GlobalMap.Data.PositionType>(false);
            public readonly System.Collections.Generic.List<string> CompleteLevels = new System.Collections.Generic.List<string>();
        }

        public class PlayerSettingsSave
        {
            public bool OnboardingDone;
        }

        public class QuestsSave
        {
            public readonly System.Collections.Generic.List<global::Quests.Quest> Active = new System.Collections.Generic.List<global::Quests.Quest>();
            public readonly System.Collections.Generic.List<global::Quests.Quest> Ripe = new System.Collections.Generic.List<global::Quests.Quest>();
            /// <summary>
            /// Every active quest counts as visible, and both methods return the lists themselves,
            /// so callers see later changes.
            /// </summary>
            public System.Collections.Generic.IEnumerable<global::Quests.Quest> GetVisibleActiveQuests() => Active;
            public System.Collections.Generic.IEnumerable<global::Quests.Quest> GetAllRipeQuests() => Ripe;
        }

        public class CharacterSettingsSave
        {
            public readonly Skill PlayerSwim = new Skill();
            public class Skill { public int Lvl; }
        }
    }
}
