/*
 * Checks the floor builder's placement rules with a floor helper built by hand in its own
 * container, with no scene. It also checks the floor teardown check. Each case builds what it
 * needs: a wall collider on the Wall layer, or foundation and floor records in
 * NewCache.AllNewBuilds. Each case removes them in a finally block, because the collider world and
 * that cache are shared by the whole process.
 */
using DefaultNamespace;
using DefaultNamespace.CheckForDestroy;
using DefaultNamespace.Data;
using DefaultNamespace.Preview;
using NewBuild.GameDesignerData;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Building
{
    public class FloorPlacementTests
    {
        /// <summary>
        /// Binds what the helper's constructor asks for and lets the container build it. These are
        /// the settings, an empty NewBuildData and a neighbour-offset array.
        /// </summary>
        private static NewBuildHelperForFloor Helper()
        {
            var settings = ScriptableObject.CreateInstance<NewBuildSettings>();
            // A 3-unit grid is what the spots below are checked against: 3, 6 and 15 are all
            // multiples of it.
            settings.Grid = 3f;
            // Each mask names one layer; a collider on any other layer is not counted as a wall,
            // ladder or floor under these settings.
            settings.ExpectLayersWall = LayerMask.GetMask("Wall");
            settings.ExpectLayersLadder = LayerMask.GetMask("Ladder");
            settings.ExpectLayersFloor = LayerMask.GetMask("Floor");
            var container = new DiContainer();
            container.BindInstance(settings);
            container.BindInstance(ScriptableObject.CreateInstance<NewBuildData>());
            // The neighbour offsets (_near) came with the helper's lost constructor and no installer
            // here binds them: the helper gets none, so no neighbour is probed.
            container.BindInstance(new Vector3[0]);
            // Instantiate fills the constructor from the bindings above, so every type the helper
            // injects must be bound or this call throws.
            return container.Instantiate<NewBuildHelperForFloor>();
        }

        [Fact]
        public void AFloorSnapsToTheGridAndGoesUpOnlyOverAWall()
        {
            var helper = Helper();
            var size = new Vector3(3f, 0.2f, 3f);

            // A spot of (4.2, 0, 7.9) is expected at (3, 0, 6): 4.2 / 3 = 1.4 and 7.9 / 3 ≈ 2.63
            // go down to 1 and 2 grid steps, and the height stays 0.
            var spot = helper.ToGrid(new Vector3(4.2f, 0f, 7.9f), new NewConstructionsValue());
            Assert.Equal(new Vector3(3f, 0f, 6f), spot);

            var high = spot + Vector3.up * 3f;
            // One grid step up with nothing below is refused.
            Assert.False(helper.CheckPlace(high, size));

            var wall = new GameObject("Wall") { layer = LayerMask.NameToLayer("Wall") };
            // Centred 1.5 up with a height of 3, the wall spans y 0 to 3, so its top reaches the
            // raised floor at y 3.
            wall.transform.position = new Vector3(3f, 1.5f, 6f);
            wall.AddComponent<BoxCollider>().size = new Vector3(3f, 3f, 0.3f);
            try
            {
                Assert.True(helper.CheckPlace(high, size));
            }
            finally
            {
                // DestroyImmediate removes the collider at once, so later cases in the same
                // process don't see a stray wall.
                Object.DestroyImmediate(wall);
            }
        }

        [Fact]
        public void AGroundFloorNeedsAFoundationUnderIt()
        {
            var helper = Helper();
            var size = new Vector3(3f, 0.2f, 3f);
            // On the ground, with no foundation record at this spot, the place is refused.
            Assert.False(helper.CheckPlace(new Vector3(6f, 0f, 15f), size));

            var foundation = new GameObject("Foundation");
            // The helper sees the foundation only through this cache entry: the GameObject has no
            // collider.
            NewCache.AllNewBuilds[foundation] = new NewBuildValue
            {
                Uid = "foundation", Type = (int)NewConstructionTypes.Foundation,
                Position = new Vector3(6f, 0f, 15f), Scale = new Vector3(3f, 1f, 3f)
            };
            try
            {
                Assert.True(helper.CheckPlace(new Vector3(6f, 0f, 15f), size));
            }
            finally
            {
                // The entry is removed before the object is destroyed, so the cache holds no key
                // to a dead object.
                NewCache.AllNewBuilds.Remove(foundation);
                Object.DestroyImmediate(foundation);
            }
        }

        // The axe's check: a ground floor laid beside the one foundation is found resting by it, so it may be torn down.
        [Fact]
        public void AFloorBesideTheOnlyFoundationMayBeTornDown()
        {
            var container = new DiContainer();
            container.BindInstance(ScriptableObject.CreateInstance<NewBuildSettings>());
            container.BindInstance(ScriptableObject.CreateInstance<NewBuildData>());
            // Registers a piece both as a mesh with 3 × 0.2 × 3 bounds at its position and as a
            // cache record. It returns the record so the floor can be passed to the check.
            NewBuildValue Piece(string name, NewConstructionTypes type, Vector3 position)
            {
                var piece = new GameObject(name);
                piece.AddComponent<MeshFilter>().sharedMesh = new Mesh { bounds = new Bounds(Vector3.zero, new Vector3(3f, 0.2f, 3f)) };
                piece.AddComponent<MeshRenderer>();
                piece.transform.position = position;
                return NewCache.AllNewBuilds[piece] = new NewBuildValue
                    { Uid = name, Type = (int)type, Position = position, Scale = new Vector3(3f, 0.2f, 3f) };
            }
            Piece("foundation", NewConstructionTypes.Foundation, Vector3.zero);
            // Placed one grid width (3 units) beside the foundation at the origin, so their
            // 3-unit-wide bounds touch edge to edge.
            var floor = Piece("floor", NewConstructionTypes.Floor, new Vector3(3f, 0f, 0f));
            try
            {
                // IsCan takes the record, a construction value and the floor's own GameObject.
                Assert.True(container.Instantiate<CheckFloorForDestroy>().IsCan(floor, new NewConstructionsValue(), floor.GameObject));
            }
            finally
            {
                // Clear drops both pieces; their GameObjects are left in the scene.
                NewCache.AllNewBuilds.Clear();
            }
        }
    }
}
