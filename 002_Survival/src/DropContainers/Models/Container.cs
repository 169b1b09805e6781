using System.Collections.Generic;
using System.Linq;
using Containers.Models;
using Survival.Controllers;
using Things.Models;

namespace DropContainers.Models
{
    public class Container
    {
        /// <summary>
        /// Capacity constant kept private to this class; any size rule for the container's storage
        /// is read from here.
        /// </summary>
        private const int TOTAL_SIZE = 20;
        public Storage ItemsToDrop;
        public string Uid;
        public TypeDropContainers TypeDropContainers;
        /// <summary>
        /// Flags start false, so a newly built container counts as neither doubled nor animating on
        /// open.
        /// </summary>
        public bool IsDoubled = false;
        public bool IsOpenAnimation = false;
        /// <summary>
        /// Zero by default, so a new container carries no main-prize chance until one is assigned.
        /// </summary>
        public int ProbalityMainPrize = 0;
        public string Icon;
        public string Name;
        public bool IsAlreadyOpen;
        public bool IsInLocation;
        public string HouseInstanceIndex;
        private readonly Things.Models.Items _items;

        private Storage SetStorage(List<ItemForAdd> items)
        {
            var storage = new Storage(Uid, TOTAL_SIZE, TOTAL_SIZE);
            foreach (var item in items)
                storage.Container.Put(item.Uid, item.Count);
            return storage;
        }

        private Storage SetStorage(List<Survival.Models.ItemEntry> items)
        {
            var storage = new Storage(Uid, TOTAL_SIZE, TOTAL_SIZE);
            foreach (var item in items)
            {
                var thing = Things.Models.Items.Instance?.GetOrNull(item.Uid);
                storage.Container.Put(item.Uid, UnityEngine.Mathf.Max(1, item.Count), thing == null ? 0 : GetCurrentDurability(item, thing.Durability));
            }
            return storage;
        }

        /// <summary>
        /// The entry's durability, a random share of the thing's full durability between its bounds (in percent).
        /// </summary>
        private int GetCurrentDurability(Survival.Models.ItemEntry current, int maxDurability)
        {
            if (current.MaxDurability <= 0)
                return maxDurability;
            return maxDurability * UnityEngine.Random.Range(current.MinDurability, current.MaxDurability + 1) / 100;
        }

        /// <summary>
        /// Durability defaults to 100 when the caller gives none.
        /// </summary>
        public void AddItem(Item item, int durability = 100)
        {
            ItemsToDrop ??= SetStorage(new List<ItemForAdd>());
            ItemsToDrop.Container.Put(item.Uid, 1, durability);
        }

        /// <summary>
        /// Both SetStorage overloads build a Storage, one from ItemForAdd lists and one from
        /// ItemEntry lists.
        /// </summary>
        public void FillStorage(List<ItemForAdd> items)
        {
            ItemsToDrop = SetStorage(items);
        }

        public void FillStorage(List<Survival.Models.ItemEntry> items)
        {
            ItemsToDrop = SetStorage(items);
        }

        /// <summary>
        /// What the container holds, a group item by cell.
        /// </summary>
        public ItemsForAdd GetItemsFromStorage()
        {
            var result = new ItemsForAdd();
            foreach (var cell in ItemsToDrop?.Cells.Where(cell => !cell.IsEmpty()) ?? Enumerable.Empty<Cell>())
            {
                result.Items.Add(ThingsFactory.CreateItem(cell.Thing.Uid, cell.Durability));
                result.Quantity.Add(cell.Quantity);
            }
            return result;
        }

        /// <summary>
        /// The container's object in the scene and the drop objects lying in it.
        /// </summary>
        public UnityEngine.GameObject dropContainer;
        public List<UnityEngine.GameObject> dropObject = new List<UnityEngine.GameObject>();

        /// <summary>
        /// What the container was laid out for (the drop point, the surface it lies on), and what runs as the
        /// player opens and empties it.
        /// </summary>
        public ContainerCache Cache = new ContainerCache();
        public System.Action<UnityEngine.GameObject, Container> OnOpen;
        public System.Action<UnityEngine.GameObject, Container> OnClose;

        /// <summary>
        /// What the container holds as one group (not a grouped reward).
        /// </summary>
        public (bool Group, ItemsForAdd Items) ItemsGroup => (false, GetItemsFromStorage());

        public class ContainerCache
        {
            public string DropGeneratorPoint;
            public string Surface;
        }

        /// <summary>
        /// The storage the container waits to be opened with, and whether it can be opened (it isn't yet).
        /// </summary>
        public DropContainerStorage CurrentStorageOnWaiting = new DropContainerStorage();

        public bool IsReadyToOpen() => !IsAlreadyOpen;

        /// <summary>
        /// How many drop objects lie in it, and the one at the index taken out (null past the end).
        /// </summary>
        public int Size => dropObject.Count;

        public UnityEngine.GameObject Take(int index)
        {
            if (index >= dropObject.Count)
                return null;
            var taken = dropObject[index];
            dropObject.RemoveAt(index);
            return taken;
        }

        /// <summary>
        /// Its storages and how many things they hold.
        /// </summary>
        public List<Containers.IStorage> Storages => new List<Containers.IStorage> { ItemsToDrop };

        public int GetTotal() => ItemsToDrop?.Cells.Sum(cell => cell.Quantity) ?? 0;
    }
}
