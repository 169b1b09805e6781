/*
 * Tests the player's activities in a world from AddItemsTests.World. Items and weapon data are
 * overwritten from JSON constants, and every hit the player deals is recorded through
 * PlayerDoesDamage. Shark places a SharkManager with a collider in front of the camera and
 * registers it with EnemyFabric, so hits on it are dealt as enemy damage. Each test puts an item
 * on the belt, runs the matching activity, and checks damage, signals, targets, buildings or
 * status.
 */
using System.Collections.Generic;
using DamageSystem;
using DefaultNamespace;
using DefaultNamespace.Data;
using NewBuild.GameDesignerData;
using Game.Tests.Inventory;
using Survival.Activities;
using Survival.Ai.Enemy;
using Survival.Ai.Enemy.Models;
using Survival.Ai.EnemyShark;
using Survival.Drag.PlayerBackpacks;
using Survival.Models;
using Survival.Weapon.Models;
using Things.Models;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Player
{
    public class ActivitiesTests
    {
        // A spear that hits for 10 within 5 metres; a fish that fills 20 hunger.
        const string Things = "{\"_list\":[{\"_uid\":\"spear\",\"StackSize\":1},{\"_uid\":\"pistol\",\"StackSize\":1},{\"_uid\":\"worm\",\"StackSize\":10},{\"_uid\":\"axe\",\"StackSize\":1},{\"_uid\":\"chest\",\"StackSize\":1},{\"_uid\":\"fish\",\"StackSize\":10,\"OnConsume\":{\"Hunger\":20,\"Health\":5}}]}";
        /// <summary>
        /// Minimum and maximum damage are equal for each weapon, so every hit is exact: spear 10,
        /// pistol 25, axe 5.
        /// </summary>
        internal const string Weapons = "{\"_weapons\":[{\"Uid\":\"spear\",\"Range\":5,\"_minDamage\":10,\"_maxDamage\":10}," +
            "{\"Uid\":\"pistol\",\"Type\":1,\"Range\":30,\"_minDamage\":25,\"_maxDamage\":25},{\"Uid\":\"axe\",\"Range\":5,\"_minDamage\":5,\"_maxDamage\":5}]}";

        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own world.
        /// </summary>
        private readonly DiContainer _container = AddItemsTests.World();
        private readonly List<(GameObject, float)> _dealt = new List<(GameObject, float)>();

        public ActivitiesTests()
        {
            // The standalone database and the container's Items get the same list.
            JsonUtility.FromJsonOverwrite(Things, InventoryTests.Database());
            JsonUtility.FromJsonOverwrite(Things, _container.Resolve<Items>());
            JsonUtility.FromJsonOverwrite(Weapons, _container.Resolve<WeaponModels>());
            // Every (target, damage) pair is recorded in order, so a miss shows as an empty list.
            _container.Resolve<PlayerDoesDamage>().Listen((target, damage) => _dealt.Add((target, damage)));
        }

        private GameObject Shark(float distance) => Shark(_container, distance);

        /// <summary>A shark of 100 hit points that far in front of the camera, known to the enemy fabric.</summary>
        internal static GameObject Shark(DiContainer container, float distance)
        {
            var shark = new GameObject("Shark");
            // The shark stands along the camera's forward axis, the given distance away.
            shark.transform.position = Camera.main.transform.position + Camera.main.transform.forward * distance;
            shark.AddComponent<BoxCollider>();
            var manager = shark.AddComponent<SharkManager>();
            manager.Initialiaze(shark, new EnemyModel { MaxHP = 100 });
            // The manager is registered under the shark GameObject's instance id, so a hit on that
            // object is found in the fabric's managers.
            container.Resolve<EnemyFabric>().GetManagers()[shark.GetInstanceID()] = manager;
            return shark;
        }

        [Fact]
        public void ASpearSwungAtASharkInRangeTakesItsDamageAndOneOutOfRangeIsMissed()
        {
            var belt = _container.Resolve<PlayerBackpacksManager>().GetBelt();
            belt.Put("spear");
            var weapon = _container.Resolve<Weapon>();

            // At 8 metres the shark is beyond the spear's range of 5, and no damage is dealt.
            var far = Shark(8);
            weapon.Act(belt.Cells[0]);
            Assert.Empty(_dealt);

            var near = Shark(3);
            weapon.Act(belt.Cells[0]);
            // At 3 metres the spear deals exactly 10 to the near shark; the far one at 8 takes
            // nothing.
            Assert.Equal(new[] { (near, 10f) }, _dealt);
            // The weapon is not left in use after the swing.
            Assert.False(weapon.IsUse());
        }

        [Fact]
        public void APistolShotHitsASharkFarOffTellsTheHitAndIsHeard()
        {
            var belt = _container.Resolve<PlayerBackpacksManager>().GetBelt();
            belt.Put("pistol");
            var hits = 0;
            _container.Resolve<Survival.Signals.LongrangeHit>().Listen(() => hits++);
            var noises = new List<DefaultNamespace.Noise.Data.NoiseType>();
            _container.Resolve<DefaultNamespace.Noise.NoiseHappened>().Listen(noises.Add);

            // Past the spear's reach, where the view meets no sand yet.
            var shark = Shark(6);
            _container.Resolve<Pistol>().Act(belt.Cells[0]);

            // The pistol's range of 30 covers the 6 metres, and it deals its exact 25.
            Assert.Equal(new[] { (shark, 25f) }, _dealt);
            Assert.Equal(1, hits);
            Assert.Contains(DefaultNamespace.Noise.Data.NoiseType.ShootPistol, noises);
        }

        [Fact]
        public void ABaitFromTheBeltIsSetUnderThePlayerAsATargetForTheEnemies()
        {
            var belt = _container.Resolve<PlayerBackpacksManager>().GetBelt();
            // Three worms go on the belt; selecting the first cell makes them the item Bait uses.
            belt.Put("worm", 3);
            belt.Cells[0].Select();
            var player = _container.Resolve<Survival.Views.Movement>().Position;

            _container.Resolve<Bait>().Act();

            // Exactly one target that is not the player is registered: the bait.
            var bait = Assert.Single(_container.Resolve<Survival.Ai.Targets.IEnemyTargetsManager>().GetAll(), t => !t.IsPlayer);
            // The bait is placed 5 units below the player's position.
            Assert.Equal(player + Vector3.down * 5f, bait.GetPosition());
            // One worm is used, so 3 become 2.
            Assert.Equal(2, belt.Count("worm"));
        }

        [Fact]
        public void AnAxeSwungAtABuildingWrecksItAndGivesTheBuildingBack()
        {
            // The build distance limit is raised to 100, well above the camera's 20-unit height
            // over the ground it looks down on.
            _container.Resolve<NewBuildSettings>().MaxDistanceForBuild = 100;
            _container.Resolve<NewConstructions>().Constructions.Add(new NewConstructionsValue
                { Uid = "chest", Type = NewConstructionTypes.Ordinary, Size = new Vector3(2f, 2f, 2f), nodeSize = 15f });
            var ground = new GameObject("Ground");
            ground.transform.position = new Vector3(0f, -0.5f, 0f);
            ground.AddComponent<BoxCollider>().size = new Vector3(100f, 1f, 100f);
            Camera.main.transform.position = new Vector3(10f, 20f, 10f);
            // A pitch of 90 degrees points the camera straight down at the ground, where the
            // preview lands.
            Camera.main.transform.eulerAngles = new Vector3(90f, 0f, 0f);
            var preview = _container.Resolve<INewBuildPreview>();
            preview.Show("chest", false);
            var build = _container.Resolve<INewBuild>();
            // The chest is built where the preview stands, and the preview is hidden before the
            // axe test begins.
            build.Build(preview.GetPreview());
            preview.Hide();
            try
            {
                // The chest's health and body, and the player before it.
                var chest = Assert.Single(build.GetAllBuildings()).Object;
                chest.AddComponent<Health>();
                new GameObject("Body").AddComponent<BoxCollider>().transform.SetParent(chest.transform, false);
                // The camera stands 3 units before the chest and 0.5 above it, facing along +z
                // toward its body.
                Camera.main.transform.position = chest.transform.position + new Vector3(0f, 0.5f, -3f);
                Camera.main.transform.eulerAngles = Vector3.zero;
                var belt = _container.Resolve<PlayerBackpacksManager>().GetBelt();
                belt.Put("axe");

                _container.Resolve<Axe>().Act(belt.Cells[0]);

                // The wrecked chest is given back into the large backpack, and the axe deals no
                // damage to it.
                Assert.Equal(1, _container.Resolve<PlayerBackpacksManager>().GetLargeBackpack().Count("chest"));
                Assert.Empty(_dealt);
            }
            finally
            {
                // NewCache.AllNewBuilds is static, so it is cleared even when an assertion fails;
                // later tests then start without this building.
                NewCache.AllNewBuilds.Clear();
            }
        }

        [Fact]
        public void EatingTakesTheFoodFromTheBeltAndRaisesHungerAndHealthUpToTheirMaximum()
        {
            var belt = _container.Resolve<PlayerBackpacksManager>().GetBelt();
            belt.Put("fish", 2);
            var status = _container.Resolve<PlayerStatus>();
            // A fish gives 20 hunger and 5 health, so hunger goes from 50 to 70 and health from 98
            // to 103, capped at 100.
            status.Hunger.SetValue(50);
            status.Health.SetValue(98);
            var eaten = new List<Item>();
            _container.Resolve<Survival.Signals.Consume>().Listen(eaten.Add);

            // This is the Consume activity, not the signal of the same name; it eats one fish, so
            // the belt goes from 2 to 1.
            _container.Resolve<Consume>().Act();

            Assert.Equal(70, status.Hunger.Value);
            Assert.Equal(100, status.Health.Value);
            Assert.Equal(1, belt.Count("fish"));
            Assert.Equal("fish", Assert.Single(eaten).Uid.Value);
        }
    }
}
