/*
 * Checks containers from ContainersFactory: moving and merging stacks between the backpack and a
 * chest, refusing items when storage is full or an index is out of range, and saving then
 * reloading every container. The constructor clears PlayerPrefs, loads GameScene, and empties the
 * bag and fills the item database through helpers from the other inventory tests.
 */
using Containers.Controllers;
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests.Inventory
{
    public class ContainersTests
    {
        private readonly ContainersFactory _factory;

        public ContainersTests()
        {
            EngineLoop.Reset();
            // Cleared so no saved container from another test is loaded.
            PlayerPrefs.DeleteAll();
            var host = new Host();
            host.Load("GameScene");
            AddItemsTests.EmptyBag(host.Context.Container);
            InventoryTests.Database();
            _factory = host.Context.Container.Resolve<ContainersFactory>();
        }

        [Fact]
        public void AStackMovedToAChestAndMergedThereIsReadBackFromTheSave()
        {
            var backpack = _factory.GetSavedContainer("backpack").Container;
            // Makes a chest named "chest" with 4 cells.
            var chest = _factory.Container("chest", 4).Container;
            Assert.True(backpack.Put("wood", 15));

            // The stack moves across into the chest's first cell.
            Assert.True(chest.Swap(0, backpack.Storage.Cells[0]));
            Assert.True(backpack.Storage.Cells[0].IsEmpty());
            Assert.Equal(15, chest.Storage.Cells[0].Quantity);

            // Ten more of a kind merge up to the stack size (20); the rest stays in the backpack.
            Assert.True(backpack.Put("wood", 10));
            // 15 plus 10 is 25, but a stack holds 20, so the chest gets 20 and 5 stay in the
            // backpack.
            Assert.True(chest.SwapOrCombine(0, backpack.Storage.Cells[0], chest));
            Assert.Equal(20, chest.Count("wood"));
            Assert.Equal(5, backpack.Count("wood"));

            _factory.SaveFull();
            // After RemoveAllContainers the chest no longer exists, so LoadFull must rebuild both
            // containers from the save.
            _factory.RemoveAllContainers();
            Assert.Null(_factory.GetSavedContainer("chest"));
            _factory.LoadFull();
            Assert.Equal(20, _factory.GetSavedContainer("chest").Container.Count("wood"));
            Assert.Equal(5, _factory.GetSavedContainer("backpack").Container.Count("wood"));
        }

        [Fact]
        public void AFullStorageAndABadIndexRefuseTheItems()
        {
            var chest = _factory.Container("chest", 1).Container;
            Assert.True(chest.Put("stone", 10));
            // The chest's one cell holds the 10 stone, so even one more is refused and the count
            // stays 10.
            Assert.False(chest.Put("stone", 1));
            Assert.Equal(10, chest.Count("stone"));
            // Index 1 is past the last cell and -1 is below the first, so both swaps are refused.
            Assert.False(chest.Swap(1, _factory.GetSavedContainer("backpack").Container.Storage.Cells[0]));
            Assert.False(chest.Swap(-1, _factory.GetSavedContainer("backpack").Container.Storage.Cells[0]));
        }
    }
}
