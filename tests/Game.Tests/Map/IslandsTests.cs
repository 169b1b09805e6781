/*
 * Integration tests of islands and map travel, each run on a freshly loaded GameScene. Get and Add
 * are reflection and hierarchy helpers. MakeIsland builds a real island through IslandsFabric from
 * a model and a generated prefab whose named places the tests choose. The tests drive the swim
 * windows and check the created and saved paths, the island window's data and statistics, the
 * spawning of resources, enemies, containers and trash at their places, and a raft route that
 * opens no island window.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Acme.Cloud.DataService.Interfaces;
using Adrvertise;
using DefaultNamespace.Survival.Islands;
using Markers.Models;
using Markers.Signals;
using Observer;
using Other;
using Start;
using Survival.Ai.Enemy;
using Survival.Ai.Enemy.Models;
using Survival.Components;
using Survival.Controllers;
using Survival.GlobalMap;
using Survival.GlobalMap.Data;
using Survival.GlobalMap.Pathway;
using Survival.GlobalMap.Pathway.Data;
using Survival.Helpers;
using Survival.Islands;
using Survival.Islands.Data;
using Survival.Islands.View;
using Survival.Islands.View.Windows.MapWindows;
using Survival.Islands.View.Windows.MapWindows.SwimIsland;
using Survival.Models;
using Survival.Signals;
using Survival.Widgets.UI.Button;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Map
{
    public class IslandsTests
    {
        /// <summary>
        /// Flags for the private instance fields that every reflection read and write here uses.
        /// </summary>
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private readonly Host _host = new Host();
        private readonly DiContainer _container;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own reset loop, loaded
        /// scene and container.
        /// </summary>
        public IslandsTests()
        {
            EngineLoop.Reset();
            _host.Load("GameScene");
            _container = _host.Context.Container;
        }

        /// <summary>
        /// Passing type is needed when the field is declared on a base class, as _goButton is on
        /// MapWindowBaseView: GetField with NonPublic does not find a base class's private fields
        /// through a derived type.
        /// </summary>
        private static T Get<T>(object target, string field, System.Type type = null) => (T)(type ?? target.GetType()).GetField(field, Private).GetValue(target);

        /// <summary>
        /// Places a named child at a local position; MakeIsland uses it to lay the prefab's places.
        /// </summary>
        private static Transform Add(Transform parent, string name, Vector3 position)
        {
            var child = new GameObject(name).transform;
            child.SetParent(parent);
            child.localPosition = position;
            return child;
        }

        [Fact]
        public void SwimmingToAnIslandOpensItsWindowAndGoTravelsTheMapsPathFromThePlayersIsland()
        {
            // The map's two shipped islands, at the origin and at (30, 40); the player is at the first.
            _container.Resolve<PlayerPositionManager>().SetPosition(new Vector3(1, 0, 2));
            // created and done record the path signals; speedUp is nullable so a callback given
            // false can be told from no callback at all.
            MapPoint? created = null;
            var done = false;
            _container.Resolve<PathCreated>().Subscribe((owner, point) => created = point);
            _container.Resolve<PathDone>().Subscribe((owner, point) => done = true);
            bool? speedUp = null;

            // The target point lies next to the island at (30, 40).
            _container.Resolve<MapSwimWindows>().OpenWindow(PathOwner.Player, new MapPoint(29, 41) { Number = 1 }, s => speedUp = s);
            Assert.True(_container.Resolve<SwimIslandWindows>().IsShown);
            // Go is pressed by calling the button's handler directly.
            Get<UISimpleButton>(_container.Resolve<MapWindowBaseView>(), "_goButton", typeof(MapWindowBaseView)).OnButton();

            Assert.False(speedUp);
            Assert.False(_container.Resolve<SwimIslandWindows>().IsShown);
            // The path starts from the player's position (1, 0, 2), taken as map point (1, 2) from
            // x and z.
            Assert.Equal(new MapPoint(1, 2), created.Value);
            // The route runs from island to island: halfway is the middle of the 50 units between them,
            // which take 10 seconds at the player's speed; the journey has only begun.
            Assert.Equal(new Vector3(15, 0, 20), _container.Resolve<PathCalculator>().GetPoint(PathOwner.Player, 0.5));
            // At the start it lies on the player's island (the route's first segment has no length).
            Assert.Equal(Vector3.zero, _container.Resolve<PathCalculator>().GetPoint(PathOwner.Player, 0));
            // The saved path's 10 seconds are the 50 units from the origin to (30, 40) at the
            // player's speed of 5.
            var path = _container.Resolve<IDataService>().Get<PathDataForSave>("PathController_SAVE_PATH_0").Get().Single();
            Assert.Equal(10, path.FinishTime - path.StartTime);
            Assert.Equal(new MapPoint(29, 41), path.End);
            // No time has passed, so the path is not yet done.
            Assert.False(done);
        }

        [Fact]
        public void TheIslandWindowShowsTheIslandsDataCountsItsOfferAndGoSailsOutToIt()
        {
            // Loads one requirement over the asset: island (0, 1), named Far and marked soon.
            JsonUtility.FromJsonOverwrite("{\"_requirements\":[{\"Index\":{\"Archipelago\":0,\"Island\":1},\"Name\":\"Far\",\"IsSoon\":true}]}", _container.Resolve<IslandRequired>());
            var stats = new List<string>();
            // Collects every statistics key sent while the window opens.
            _container.Resolve<global::Statistics.Signals.StatisticsAdd>().Listen((key, value) => stats.Add(key));
            var view = _container.Resolve<SwimIslandView>();

            _container.Resolve<MapSwimWindows>().OpenWindow(PathOwner.Player, new MapPoint(29, 41) { Number = 1 }, s => { });

            // Not open and coming soon: its name and the soon text; the offer of its district is the player's first;
            // no enemies are named for it, so it counts as a swim.
            Assert.Equal("Far", Get<UnityEngine.UI.Text>(view, "_islandName").text);
            Assert.Equal("CoomingSoon", Get<UnityEngine.UI.Text>(view, "_soonText").text);
            Assert.Equal(1, DefaultNamespace.Player.Player.I.Offer.Data.Single().Number);
            Assert.Contains(global::Statistics.TutorialAction.IslandsForASwim, stats);
            Get<UISimpleButton>(view, "_goButton", typeof(MapWindowBaseView)).OnButton();
            // Go aims the sail-out at the same island index (0, 1).
            Assert.Equal(new Index(0, 1), SailOut.Island.Island);
        }

        /// <summary>
        /// An island made by the fabric from a model whose prefab has the places named; what the survival
        /// installer (still out) binds for an island's manager stands empty where the scene does not bind it yet.
        /// </summary>
        private IslandManager MakeIsland(IslandModel model, List<Marker> markers, params (string Field, string[] Names)[] places)
        {
            // These three are bound as singles so that the island's creation can resolve them.
            _container.Bind<ListenMarker>().AsSingle();
            _container.Bind<UnlistenMarker>().AsSingle();
            _container.Bind<PlayerOnIsland>().AsSingle();
            // Each listed type is resolved once through a reflection-made Resolve<T>(); types the
            // scene already resolves stay as they are.
            foreach (var type in new[] { typeof(MovementController), typeof(Shading), typeof(MapComplexStarter), typeof(AnalyticsRaft),
                         typeof(ObserverManager), typeof(InterstitialController), typeof(EnemyFabric), typeof(MusicPlayer) })
            {
                // GetMethod with an empty type array picks the parameterless Resolve; Invoke wraps
                // any resolve failure in TargetInvocationException, and that type is then bound to
                // a null instance so later injection still finds a binding.
                try { typeof(DiContainer).GetMethod("Resolve", new System.Type[0]).MakeGenericMethod(type).Invoke(_container, null); }
                catch (TargetInvocationException) { _container.Bind(type).FromInstance(null); }
            }
            // Every marker raised is appended to the caller's list.
            _container.Resolve<ListenMarker>().Listen(markers.Add);
            var prefab = new GameObject("Island");
            var environment = prefab.AddComponent<EnvironmentModel>();
            // The prefab's place lists, empty where the test names none (as the scene's are).
            foreach (var field in typeof(EnvironmentModel).GetFields(Private).Where(f => f.FieldType.IsArray))
                field.SetValue(environment, System.Array.CreateInstance(field.FieldType.GetElementType(), 0));
            // One counter runs over all place lists, so places get x = 1, 2, 3, … in the order
            // given: Shore 1 and Hill 2, or Cave 1, Beach 2, Rocks 3, Reef 4.
            var position = 0;
            foreach (var (field, names) in places)
                typeof(EnvironmentModel).GetField(field, Private).SetValue(environment,
                    names.Select(n => Add(prefab.transform, n, new Vector3(++position, 0, 0))).ToArray());
            // The island sits at (30, 0, 40), so a place at local (1, 0, 0) ends up at (31, 0,
            // 40).
            model.Index = new Index(0, 1);
            model.id = "0-1";
            model.IslandType = IslandTypes.Island;
            model.Position = new Vector3(30, 0, 40);
            model.islandGameObjectSource = prefab;
            // The second argument is passed as null; ResSpawing then spawns the island's resources
            // on their places.
            var island = _container.Resolve<IslandsFabric>().CreateFromModel(model, null);
            island.ResSpawing();
            return island;
        }

        [Fact]
        public void AnIslandMadeFromItsModelStandsAtItsPositionAndSpawnsAMarkedResourceOnEachResourcePlace()
        {
            // The pickables' generator gives stones.
            typeof(ItemGenerator).GetField("_generators", Private).SetValue(_container.Resolve<ItemGenerator>(),
                new List<PickableRandom> { new PickableRandom { Id = "stone", ChanceToSpawn = 1 } });
            var markers = new List<Marker>();
            // Empty lists, so only resources are spawned.
            var model = new IslandModel { Enemies = new List<EnemyIndex>(), Containers = new List<DropContainersForIsland>(), Trash = new List<TrashForIsland>() };

            var island = MakeIsland(model, markers, ("_placesForResources", new[] { "Shore", "Hill" }));

            Assert.Same(model, island.GetModel());
            Assert.Equal(new Vector3(30, 0, 40), island.IslandView.transform.position);
            var resources = island.IslandView.GetComponentsInChildren<PickableComponent>();
            Assert.Equal(new[] { "stone", "stone" }, resources.Select(r => r.ResourceLink));
            // Island position plus the places' local x of 1 and 2.
            Assert.Equal(new[] { new Vector3(31, 0, 40), new Vector3(32, 0, 40) }, resources.Select(r => r.transform.position));
            Assert.Equal(new[] { "stone", "stone" }, markers.Select(m => m.Uid));
        }

        [Fact]
        public void AnIslandStartedSpawnsItsEnemiesContainersWithTheirItemsAndTrashOnTheirPlacesAndAnEmptiedContainerGoes()
        {
            var chest = new GameObject("Chest").AddComponent<DropContainers.DropContainerComponent>();
            // Registers the chest prefab under uid "1", the uid the model's container uses below.
            _container.Resolve<IslandsEnvironmentObjects>().DropContainers.Containers.Add(new IslandDropContainers.IslandContainer { Uid = "1", ContainerPrefabs = { chest } });
            // One spider, container "1" holding 3 wood, and two trash entries; the plank's Vector4
            // starts with the scale (0.5, 1, 1) that is checked below.
            var model = new IslandModel { Enemies = new List<EnemyIndex> { new EnemyIndex { Uid = "spider" } },
                Containers = new List<DropContainersForIsland> { new DropContainersForIsland("1", DropContainers.TypeDropContainers.Standart, 1, null)
                    { Items = new List<ItemForAdd> { new ItemForAdd("wood", 3) } } },
                Trash = new List<TrashForIsland> { new TrashForIsland("plank", 1, true, new Vector4(0.5f, 1, 1, 3)), new TrashForIsland("can", 1, false, new Vector4(1, 1, 1, 0)) } };

            var markers = new List<Marker>();
            var island = MakeIsland(model, markers, ("_placesForEnemy", new[] { "Cave" }),
                ("_placesForDropContainers", new[] { "Beach" }), ("_placesForTrash", new[] { "Rocks", "Reef" }));

            var view = island.IslandView.transform;
            // The spawned enemy is found by its name prefix.
            Assert.Equal(view.Find("Cave").position, Object.FindObjectsOfType<GameObject>().Single(o => o.name.StartsWith("spider")).transform.position);
            var drops = _container.Resolve<DropContainers.DropContainerManager>();
            // The spawned container's uid starts with its model's "1".
            var box = drops.Containers.Values.Single(x => x.Uid.StartsWith("1"));
            Assert.Equal(view.Find("Beach").position, box.dropContainer.transform.position);
            Assert.Equal(3, box.ItemsToDrop.Container.Count("wood"));
            // The container is also marked, with a uid starting "drop", at the Beach place.
            Assert.Contains(markers, m => m.Uid.StartsWith("drop") && m.Position == view.Find("Beach").position);
            // Reef's first child carries the plank's scale, and Rocks ends up with no child.
            var plank = view.Find("Reef").GetChild(0);
            Assert.Equal(new Vector3(0.5f, 1, 1), plank.localScale);
            Assert.Empty(view.Find("Rocks").Cast<Transform>());
            // Taken empty, the container leaves the island's data and the scene.
            drops.CurrentContainer = box;
            drops.TakeAll();
            Assert.DoesNotContain(box, drops.Containers.Values);
            // Emptied, the box leaves both the manager and its model entry.
            Assert.Equal(0, model.Containers[0].Count);
        }

        [Fact]
        public void OnAMapWithoutIslandsAPathRunsBetweenThePointsAndASwimToTheRaftOpensNoIslandWindow()
        {
            // From (3, 0, 4) to map point (33, 44) is (30, 40) away, which is 50 units.
            _container.Resolve<PlayerPositionManager>().SetPosition(new Vector3(3, 0, 4));
            PathInfo info = null;
            var created = false;
            _container.Resolve<PathCreated>().Subscribe((owner, point) => created = true);
            bool? speedUp = null;

            // PathInformer hands back the route's info through the callback.
            _container.Resolve<PathInformer>().GetInfo(PathOwner.PlayerRaft, new MapPoint(33, 44), i => info = i);
            _container.Resolve<MapSwimWindows>().OpenWindow(PathOwner.PlayerRaft, new MapPoint(33, 44), s => speedUp = s);

            Assert.Equal(50f, info.Distance, 3);
            Assert.Equal(PathType.Raft, info.PathType);
            // A raft route opens no island window, never calls back and creates no path.
            Assert.False(_container.Resolve<SwimIslandWindows>().IsShown);
            Assert.Null(speedUp);
            Assert.False(created);
        }
    }
}
