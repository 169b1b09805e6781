/*
 * Follows a location's creation through to a garden bed. The objects data maps marker names to a
 * category and an ID. The drop prefabs loaded from Resources are given the components that are
 * copied onto each drop. Invoking PlaceCreated on a location with a PlaceSize, an environment
 * marker and two marked children must produce one drop per marked object, found by the object's
 * prefab name and carrying its data. It must also produce a bed at the centre of the marked
 * objects, recorded in SceneChanger's changes under the bed's name.
 */
using DefaultNamespace;
using Data.Location.Places;
using Gardenbed;
using Gardenbed.Components;
using Markers.Objects;
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests.Building
{
    public class GardenbedFromLocationTests
    {
        /// <summary>
        /// Each marked child gets an ObjectMarker whose name matches a data entry, and an
        /// ItemStorage with Increment 2, so the test can check that the value reaches the drop.
        /// </summary>
        private static GameObject Marked(GameObject location, string marker, Vector3 position)
        {
            var go = new GameObject(marker);
            go.transform.SetParent(location.transform);
            go.transform.position = position;
            go.AddComponent<ObjectMarker>().MarkerName = marker;
            go.AddComponent<ItemStorage>().Increment = 2;
            return go;
        }

        // A location created with a carrot bed's and a goat's marked objects: each becomes its movable drop (a seed's,
        // an animal's) with the object's data, and a garden bed is made at their centre and saved.
        [Fact]
        public void ALocationsMarkedObjectsBecomeDropsOfAGardenbedMadeAtTheirCentre()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            // Only the carrot's entry has NewTransformY 1. Its drop is therefore expected at (0,
            // 1, 0), although the carrot itself stands at the origin.
            JsonUtility.FromJsonOverwrite("{\"_res\":[{\"Category\":\"plant\",\"MarkerName\":[\"carrot\"],\"NewTransformY\":1,\"ID\":1001}," +
                "{\"Category\":\"animal\",\"MarkerName\":[\"goat\"],\"ID\":7}]}", container.Resolve<GardenbedObjectsData>());
            // The drops' prefabs: their selected child holds the item and the plant's or animal's data.
            var seed = Resources.Load<GardenbedMovableDrop>("Gardenbeds/SeedDrop").SelectedGameObject;
            seed.AddComponent<ItemStorage>();
            // The prefab's GrowableEntityData starts disabled, and the carrot drop's copy is
            // asserted enabled.
            seed.AddComponent<GrowableEntityData>().enabled = false;
            seed.AddComponent<GrowableInteractable>();
            var animal = Resources.Load<GardenbedMovableDrop>("Gardenbeds/AnimalDrop").SelectedGameObject;
            animal.AddComponent<ItemStorage>();
            animal.AddComponent<AnimalEntityData>();
            var location = new GameObject("Farm");
            location.AddComponent<PlaceSize>();
            new GameObject("Environment").AddComponent<HouseEnvironmentMarker>().transform.SetParent(location.transform);
            var carrot = Marked(location, "carrot", new Vector3(0f, 0f, 0f));
            // CountToStage 3 and Speed 5 are set on the originals, so the drops can be checked for
            // the copied values.
            carrot.AddComponent<GrowableEntityData>().CountToStage = 3;
            var goat = Marked(location, "goat", new Vector3(4f, 0f, 2f));
            goat.AddComponent<AnimalEntityData>().Speed = 5f;

            container.Resolve<PlaceCreated>().Invoke(location);

            var carrotDrop = GameObject.Find(GardenbedUtils.PrefabNameForObjectId(carrot)).GetComponent<GardenbedMovableDrop>();
            Assert.Equal(new Vector3(0f, 1f, 0f), carrotDrop.transform.position);
            var growable = carrotDrop.SelectedGameObject.GetComponent<GrowableEntityData>();
            Assert.True(growable.enabled);
            Assert.Equal(3, growable.CountToStage);
            Assert.Equal(2, carrotDrop.SelectedGameObject.GetComponent<ItemStorage>().Increment);
            var goatDrop = GameObject.Find(GardenbedUtils.PrefabNameForObjectId(goat)).GetComponent<GardenbedMovableDrop>();
            Assert.Equal(5f, goatDrop.SelectedGameObject.GetComponent<AnimalEntityData>().Speed);
            var bed = GameObject.Find("GardenBedMarkerAction (mod)");
            // The centre of (0, 0, 0) and (4, 0, 2) is (2, 0, 1).
            Assert.Equal(new Vector3(2f, 0f, 1f), bed.transform.position);
            // The saved change lists both original marked objects, carrot first and then goat.
            var saved = (GardenbedChangeData)SceneChanger.SceneChanger.Instance.Changes[bed.name].Data;
            Assert.Equal(new[] { carrot, goat }, saved.Entity.PlacedObjects);
        }
    }
}
