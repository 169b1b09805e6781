using System.Linq;
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;

namespace DropContainers.Resource {
    /// <summary>
    /// Adds a create-menu entry so the container list can be made as an asset from the editor.
    /// </summary>
    [UnityEngine.CreateAssetMenu(fileName = "DropContainers", menuName = "ScriptableObject/DropContainers")]
    public class DropContainersData : Survival.Models.DownloadableScriptableObject {
        /// <summary>
        /// The item catalogue that the prize entries are looked up against.
        /// </summary>
        [UnityEngine.SerializeField] private Things.Models.Items _items;
        /// <summary>
        /// FormerlySerializedAs keeps assets saved under the old public field name loading into
        /// this private list, so removing it would empty the container list in existing assets.
        /// </summary>
        [UnityEngine.SerializeField] [UnityEngine.Serialization.FormerlySerializedAs("DropContainers")] private System.Collections.Generic.List<DropContainers.Models.DropContainerModel> _containers;

        /// <summary>
        /// The uid of the container whose prize is given when a video can't be shown.
        /// </summary>
        public string Item;

        /// <summary>
        /// Every drop container.
        /// </summary>
        public System.Collections.Generic.List<DropContainers.Models.DropContainerModel> GetData() => _containers;

        public DropContainers.Models.DropContainerModel Get(TypeDropContainers drop) {
            return _containers?.Find(c => c.TypeDropContainer == drop);
        }

        public System.Collections.Generic.List<DropContainers.Models.DropContainerModel> GetAllType(TypeDropContainers drop) {
            return _containers?.FindAll(c => c.TypeDropContainer == drop) ?? new System.Collections.Generic.List<DropContainers.Models.DropContainerModel>();
        }

        public DropContainers.Models.DropContainerModel Get(DropContainerComponent drop) {
            return null;
        }

        public DropContainers.Models.DropContainerModel Get(string uid) {
            return _containers?.Find(c => c.Uid == uid);
        }

        public System.Collections.Generic.List<DropContainers.Resource.DropContainersData.ItemWithQuantity> GetRandomPrizesFromContainer(string uid) {
            return default(System.Collections.Generic.List<DropContainers.Resource.DropContainersData.ItemWithQuantity>);
        }

        /// <summary>
        /// One of the container's items, drawn by its chance, in a quantity between its bounds; none
        /// from an unknown or empty container.
        /// </summary>
        public DropContainers.Resource.DropContainersData.ItemWithQuantity GetRandomPrizeFromContainer(string uid) {
            var entries = Get(uid)?.Content?.DropByTypes?.SelectMany(d => d.Items).ToList();
            if (entries == null || entries.Count == 0)
                return null;

            var roll = UnityEngine.Random.Range(0f, entries.Sum(e => e.Chance));
            var entry = entries.FirstOrDefault(e => (roll -= e.Chance) < 0f) ?? entries.Last();
            return new ItemWithQuantity(entry.Name, UnityEngine.Random.Range(entry.Min, entry.Max + 1));
        }

        public System.Collections.Generic.List<DropContainers.Resource.DropContainersData.ItemWithQuantity> GetRarePrizesFromContainer(string uid, int requiredPrizes) {
            return default(System.Collections.Generic.List<DropContainers.Resource.DropContainersData.ItemWithQuantity>);
        }

        private System.Collections.Generic.List<Survival.Models.ItemEntry> GetAllEntries(string uid) {
            return default(System.Collections.Generic.List<Survival.Models.ItemEntry>);
        }

        /// <summary>
        /// Overload of the rare-prize draw that also takes a maxChance bound, alongside the
        /// two-argument form.
        /// </summary>
        public System.Collections.Generic.List<DropContainers.Resource.DropContainersData.ItemWithQuantity> GetRarePrizesFromContainer(string uid, int requiredPrizes, int maxChance) {
            return default(System.Collections.Generic.List<DropContainers.Resource.DropContainersData.ItemWithQuantity>);
        }

        private System.Collections.Generic.List<Survival.Models.ItemEntry> RemoveDublicates(System.Collections.Generic.List<Survival.Models.ItemEntry> entries) {
            return default(System.Collections.Generic.List<Survival.Models.ItemEntry>);
        }

        public System.Collections.Generic.List<DropContainers.Resource.DropContainersData.ItemWithQuantity> GetAllPrizes(string uid) {
            return default(System.Collections.Generic.List<DropContainers.Resource.DropContainersData.ItemWithQuantity>);
        }

        private int CompareByChance(Survival.Models.ItemEntry x, Survival.Models.ItemEntry y) {
            return default(int);
        }

        /// <summary>
        /// Overrides the downloadable base asset's reset hook.
        /// </summary>
        public override void Clear() {
        }

        /// <summary>
        /// A prize as an item key paired with the count to grant, returned by the draw methods.
        /// </summary>
        public class ItemWithQuantity {
            public string Item;
            public int Quantity;

            public ItemWithQuantity() {
            }

            public ItemWithQuantity(string item, int quantity) {
                Item = item;
                Quantity = quantity;
            }

            /// <summary>
            /// The prize's weight in a draw.
            /// </summary>
            public int Chance;

            /// <summary>
            /// Gives the prize to the player: the item of the database goes into the player's things.
            /// </summary>
            public void Add(Things.Models.Items items)
            {
                if (items.GetOrNull(Item) != null)
                    DefaultNamespace.ContextAccessor.Instance.Resolve<Survival.Signals.AddItemGroup>().Sender().AddItem(Item, Quantity).Send();
            }
        }

        /// <summary>
        /// The funded box's prizes: the id its storage keeps them under, and the things it draws from.
        /// </summary>
        public string ID = "funded.box";
        public string[] Prize = new string[0];

        /// <summary>
        /// Set while the prompt that the player has no key shows.
        /// </summary>
        [NonSerialized] public bool ShowTry;

        /// <summary>
        /// Takes the first key the player holds: onTake spends it; false when the player has none.
        /// </summary>
        public bool TakeFirst(Action onTake)
        {
            var backpacks = DefaultNamespace.ContextAccessor.Instance.Resolve<Survival.Drag.PlayerBackpacks.PlayerBackpacksManager>();
            if (backpacks.PlayerContainer.Count(Survival.Windows.KeyItem.UID) <= 0)
                return false;
            onTake?.Invoke();
            return true;
        }

        /// <summary>
        /// The prizes of the container drawn last by ForceGenerate: each of its items in a quantity between its
        /// bounds, weighted by its chance.
        /// </summary>
        [NonSerialized] public List<ItemWithQuantity> ItemsWithQuantity = new List<ItemWithQuantity>();

        public void ForceGenerate(string uid)
        {
            var entries = Get(uid)?.Content?.DropByTypes?.SelectMany(d => d.Items) ?? Enumerable.Empty<Survival.Models.ItemEntry>();
            ItemsWithQuantity = entries.Select(e => new ItemWithQuantity(e.Name, UnityEngine.Random.Range(e.Min, e.Max + 1))
                { Chance = UnityEngine.Mathf.RoundToInt(e.Chance) }).ToList();
        }
    }
}
