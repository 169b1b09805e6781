/*
 * Tests of the stack container and its cells against a two-item database where wood stacks to 20
 * and stone to 10. Database loads these definitions from JSON into a new Items asset, Cells builds
 * numbered cells, and Inventory wires a Storage over those cells into a StackContainer through a
 * fresh DiContainer. Each test calls Database first, then puts, removes and counts items and
 * checks the cells directly.
 */
using System.Linq;
using Containers;
using Containers.Controllers;
using Containers.Models;
using Things.Models;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Inventory
{
    public class InventoryTests
    {
        internal static Items Database()
        {
            var items = ScriptableObject.CreateInstance<Items>();
            JsonUtility.FromJsonOverwrite("{\"_list\":[{\"_uid\":\"wood\",\"StackSize\":20},{\"_uid\":\"stone\",\"StackSize\":10}]}", items);
            return items;
        }

        internal static StackContainer Inventory(Cell[] cells)
        {
            var container = new DiContainer();
            // The tests later read quantities from the same cell array they pass in here.
            container.Bind<IStorage>().FromInstance(new Storage("Cells", "inventory", cells)).AsSingle();
            container.Bind<StackContainer>().AsSingle();
            return container.Resolve<StackContainer>();
        }

        internal static Cell[] Cells(int count) => Enumerable.Range(0, count).Select(i => new Cell("inventory", i)).ToArray();

        [Fact]
        public void ItemsStackUpToTheCellLimitAndTheRestGoesToTheNextCell()
        {
            Database();
            var cells = Cells(3);
            var inventory = Inventory(cells);
            var changes = 0;
            inventory.OnChanged += () => changes++;

            Assert.True(inventory.Put("wood", 25));
            Assert.True(inventory.Put("stone", 3));

            // 25 wood fill cell 0 to its 20 and put the 5 left in cell 1; the stone does not join
            // the wood and takes cell 2.
            Assert.Equal(new[] { 20, 5, 3 }, cells.Select(c => c.Quantity));
            Assert.Equal("stone", cells[2].Thing.Uid.Value);
            Assert.Equal(25, inventory.Count("wood"));
            // 28 is 25 + 3, one change counted for each unit put.
            Assert.Equal(28, changes);
            // Only cell 1 can take more wood: it holds 5 of 20, so 15 fit, while 16 find no room
            // because cell 2 holds stone.
            Assert.True(inventory.IsEnoughSpace("wood", 15));
            Assert.False(inventory.IsEnoughSpace("wood", 16));
        }

        [Fact]
        public void TakingMoreThanOneStackEmptiesTheFirstCellAndTakesTheRestFromTheNext()
        {
            Database();
            var cells = Cells(2);
            var inventory = Inventory(cells);
            inventory.Put("wood", 25);

            // 22 of 25 wood: all 20 from cell 0, then 2 from cell 1, leaving 3.
            Assert.True(inventory.Remove("wood", 22));
            Assert.Equal(3, inventory.Count("wood"));
            Assert.True(cells[0].IsEmpty());

            // Asking for 4 when 3 remain returns false, yet the assertion after it shows the 3 are
            // taken.
            Assert.False(inventory.Remove("wood", 4));
            Assert.Equal(0, inventory.Count("wood"));
        }

        [Fact]
        public void AStackAddedToWithinItsSizeKeepsItsDurability()
        {
            Database();
            var cell = Cells(1)[0];
            cell.Put("wood", 5, 50);

            // Adding 20 to a stack of 5 leaves 20, wood's stack size, and durability stays at 50.
            cell.SafeAdd(20);
            Assert.Equal(20, cell.Quantity);
            Assert.Equal(50, cell.Durability);
            Assert.False(cell.IsBroken);
        }
    }
}
