/*
 * Checks that a place's drop points get containers. It loads GameScene, fixes the random seed, and
 * fills the drop generator and container data from JSON. Containers are then generated for a place
 * with eight points under the key "40". The test checks which containers were laid out and at what
 * height. Finally it records a saver entry for the key and empties one container, expecting the
 * saver to lose the key.
 */
using System.Linq;
using Data.Location.Data;
using DefaultNamespace;
using DropContainers;
using DropContainers.Resource;
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests.Map
{
    public class LocationDropTests
    {
        [Fact]
        public void APlaceLaysDropContainersOnTheGroundAtItsDropPointsAndAnEmptiedOneForgetsThePlace()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            // A fixed seed makes the generator's random choices repeat from run to run.
            Random.InitState(3);
            var container = host.Context.Container;
            // The place allows up to 8 containers in a group, one for each of its 8 points.
            JsonUtility.FromJsonOverwrite("{\"_data\":[{\"LocationUid\":\"place\",\"MaxInGroup\":8}]}", container.Resolve<DropGeneratorData>());
            // "crate" has an empty drop list and "sign" is marked IsOnlyAction; the assertions
            // below expect only crates to be laid out.
            JsonUtility.FromJsonOverwrite("{\"_containers\":[{\"Uid\":\"crate\",\"Content\":{\"DropByTypes\":[]}}," +
                "{\"Uid\":\"sign\",\"IsOnlyAction\":true}]}", container.Resolve<DropContainersData>());
            // GetPlace is checked against the container heights; the ground collider spans 100 by
            // 100 around the origin, under all the points.
            new GameObject("ground").AddComponent<BoxCollider>().size = new Vector3(100f, 1f, 100f);
            var place = new GameObject("place");
            for (var i = 0; i < 8; i++)
                new GameObject("point").AddComponent<DropGeneratorComponent>().transform.SetParent(place.transform);
            var drops = container.Resolve<DropContainerManager>();

            container.Resolve<IDropGenerator>().Generate(place, "40");

            Assert.NotEmpty(drops.Containers);
            Assert.All(drops.Containers.Values, x => Assert.StartsWith("crate", x.Uid));
            Assert.All(drops.Containers.Values.Select(x => x.dropContainer.transform.position),
                x => Assert.Equal(DropGeneratorComponent.GetPlace(x), x.y, 3));
            var saver = container.Resolve<DropGeneratorSaver>();
            // Create records an entry under key "40"; once a container is emptied by TakeAll,
            // Has("40") must be false.
            saver.Create("40", "point", 1, "crate");
            drops.CurrentContainer = drops.Containers.Values.First();
            drops.TakeAll();
            Assert.False(saver.Has("40"));
        }
    }
}
