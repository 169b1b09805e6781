/*
 * Sets up a resource database from JSON holding one tree that yields wood, a two-cell inventory,
 * and a spot whose private fields are set by reflection, then harvests the spot through
 * ResourcesManager with different uses. Free, Long and Axe uses add different amounts of wood, and
 * the spot's stump object shows once the spot is used up.
 */
using System.Reflection;
using Containers.Controllers;
using Game.Tests.Inventory;
using Survival.Ux;
using Things.Enums;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.World
{
    public class ResourcesTests
    {
        [Fact]
        public void ASpotGivesItsItemUntilItsHarvestsRunOutAndAFreeUseGivesNothing()
        {
            InventoryTests.Database();
            var inventory = InventoryTests.Inventory(InventoryTests.Cells(2));
            var db = ScriptableObject.CreateInstance<ResourcesDataBase>();
            // Min and Max are both 4, so the yield is fixed and the counts below are exact.
            JsonUtility.FromJsonOverwrite("{\"_resources\":[{\"Uid\":\"tree\",\"Item\":\"wood\",\"Min\":4,\"Max\":4,\"Health\":2}]}", db);
            var container = new DiContainer();
            container.Bind<ResourcesDataBase>().FromInstance(db).AsSingle();
            container.Bind<StackContainer>().FromInstance(inventory).AsSingle();
            container.Bind<ResourcesManager>().AsSingle();
            var spot = new GameObject("Tree").AddComponent<ResourcesId>();
            var empty = new GameObject("Stump");
            empty.SetActive(false);
            // _empty is the stump object; it starts inactive so that showing it can be observed.
            foreach (var (field, value) in new (string, object)[] { ("_uid", "tree1"), ("_resource", "tree"), ("_empty", empty) })
                typeof(ResourcesId).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(spot, value);
            container.Inject(spot);
            var resources = container.Resolve<ResourcesManager>();

            resources.Take(spot, ThingUse.Free);
            // After a Free take and a Long take the bag holds 2 wood, and the spot is not yet used
            // up.
            resources.Take(spot, ThingUse.Long);

            Assert.Equal(2, inventory.Count("wood"));
            Assert.False(empty.activeSelf);

            // Axe adds four (2 to 6), and after it the two-health spot is spent, so its stump
            // shows.
            resources.Take(spot, ThingUse.Axe);

            Assert.Equal(6, inventory.Count("wood"));
            Assert.True(empty.activeSelf);

            // A spot run out gives nothing more.
            resources.Take(spot, ThingUse.Axe);
            Assert.Equal(6, inventory.Count("wood"));
        }
    }
}
