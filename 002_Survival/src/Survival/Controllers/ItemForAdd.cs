using Things.Models;
using System;

namespace Survival.Controllers
{
    /// <summary>
    /// A number of one thing to hand to the player, with the rules for where it may go.
    /// </summary>
    [Serializable]
    public class ItemForAdd
    {
        public string Uid;
        public int Count;
        public ForceSettings ForceSettings;

        public ItemForAdd(string uid) : this(uid, 1)
        {
        }

        public ItemForAdd(string uid, int count, ForceSettings forceSettings = null)
        {
            Uid = uid;
            Count = count;
            ForceSettings = forceSettings;
        }

        /// <summary>
        /// A prize with its chance, and whether it is put to use as it is given.
        /// </summary>
        public ItemForAdd(string uid, int count, float chance, bool activateOnAdd) : this(uid, count)
        {
            Chance = chance;
            ActivateOnAdd = activateOnAdd;
        }

        public float Chance;
        public bool ActivateOnAdd;

        public int Num => Count;

        public int Capacity => Count;

        public string Name => Uid;

        public int Quantity => Count;

        /// <summary>
        /// The item of the uid in the items database.
        /// </summary>
        public Item Item => Items.Instance.GetOrNull(Uid);

        public void SetQuantity(int quantity) => Count = quantity;

        /// <summary>
        /// The prefab a reward list names for the thing (a reward window shows some prefabs apart).
        /// </summary>
        public string Prefab;

        /// <summary>
        /// What the shop sells the thing as (the thing itself or its recipe).
        /// </summary>
        public Acme.Market.MarketItemType Type;

        /// <summary>
        /// The art a view shows for it, by name ("Icon").
        /// </summary>
        [NonSerialized] public System.Collections.Generic.Dictionary<string, UnityEngine.Object> Views;

        public void AddView(string name, UnityEngine.Object view) => (Views ??= new System.Collections.Generic.Dictionary<string, UnityEngine.Object>())[name] = view;

        /// <summary>
        /// The stack taken out of a cell (the item, its Amount the count).
        /// </summary>
        public ItemForAdd(Item item, Containers.Models.Cell cell) : this(item.Uid, item.Amount)
        {
        }
    }
}
