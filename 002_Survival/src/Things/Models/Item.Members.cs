namespace Things.Models
{
    public partial class Item
    {
        /// <summary>
        /// Text the item is found by in a container (AbstractContainer.Contains(string)).
        /// </summary>
        public string Description;

        /// <summary>
        /// Where the item may be put; a thing placed as "all" does not go into a stack container.
        /// </summary>
        public string Placement;

        public ThingType Type => Uid;

        /// <summary>
        /// A copy of the item; a building's thing (used to Build) is copied as a ConstructionAbstractItem.
        /// </summary>
        internal Item Copy() => Use == Things.Enums.ThingUse.Build && !(this is DefaultNamespace.Preview.ConstructionAbstractItem)
            ? DefaultNamespace.Preview.ConstructionAbstractItem.Of(this) : (Item)MemberwiseClone();

        /// <summary>
        /// The thing's name: its uid, which the "Thing." localization keys use.
        /// </summary>
        public string Name => _uid;

        /// <summary>
        /// The item's small icon (CraftedItems/Icon).
        /// </summary>
        public UnityEngine.Sprite SmallIcon => UnityEngine.Resources.Load<UnityEngine.Sprite>($"CraftedItems/{Icon}");

        /// <summary>
        /// What the item does when picked up instead of going to the inventory.
        /// </summary>
        public Survival.SpecialType Special;

        /// <summary>
        /// The kind of experience picking the item up gives.
        /// </summary>
        public DefaultNamespace.Exp.ExpType CharacteristicId;

        /// <summary>
        /// The skin a raft-paint item puts on.
        /// </summary>
        public string CurrentSkin;

        public bool IsTwoHand => Use == Things.Enums.ThingUse.TwoHands;

        /// <summary>
        /// The item's picture (its small icon).
        /// </summary>
        public UnityEngine.Sprite Sprite => SmallIcon;

        /// <summary>
        /// The item's id (its uid), and the item itself as its container's object.
        /// </summary>
        public string GetId() => _uid;

        public Item GetObject() => this;

        /// <summary>
        /// An unlocked item; the "noPlaceProcesses" item is unlocked while no process slot is free.
        /// </summary>
        public bool Unlock;

        /// <summary>
        /// A real item is bought; a developer's item is given.
        /// </summary>
        public EProductionType ProductionType;

        public enum EProductionType
        {
            Real,
            Dev
        }

        /// <summary>
        /// The durability a new item of this kind has, as its rows show it.
        /// </summary>
        public int Percent => Durability;

        public string Id => _uid;

        /// <summary>
        /// The item's definition: the item itself.
        /// </summary>
        public Item Info => this;

        /// <summary>
        /// The storage level a thing needs: it doesn't go into a backpack of a lower priority.
        /// </summary>
        public int StoragePriority;

        [System.NonSerialized] private ItemEvents _asked;

        /// <summary>
        /// What a quest asked of the item, and its preview icon in a quest's conditions.
        /// </summary>
        public ItemEvents _events => _asked ??= new ItemEvents();

        public ItemEvents _states => _events;

        public ItemEvents _flags => _events;

        public string PreviewIcon => Icon;

        /// <summary>
        /// What the item gives as it is eaten: the hunger it fills.
        /// </summary>
        public int Value => OnConsume?.Hunger ?? 0;

        /// <summary>
        /// The picture the item is shown by (its icon).
        /// </summary>
        public string View => Icon;

        /// <summary>
        /// Counts kept for the item by kind (how many of it a box still has to give).
        /// </summary>
        public enum Category
        {
            CountAvailableBox,
            Count,
            Max
        }

        public readonly System.Collections.Generic.Dictionary<Category, int> Counts = new System.Collections.Generic.Dictionary<Category, int>();

        /// <summary>
        /// As the item's description card reads it: its uid, its class, what it gives (energy is the
        /// hunger it fills, water the thirst, health its health), and the texts' keys of its links.
        /// </summary>
        public string ItemUid => _uid;
        public Things.Enums.ThingClass ItemType => Kind;
        public ItemData ItemData => new ItemData(this);
        public ItemValue UrlToRecipe => $"URL_RECIPE_{_uid}";
        public ItemValue UrlToDiscord => $"URL_DISCORD_{_uid}";

        /// <summary>
        /// How many of the item the player has, and how many are asked (the map event's required items),
        /// as Items.Set keeps them; the item is had when there is one.
        /// </summary>
        public int Count { get => Counts.TryGetValue(Category.Count, out var count) ? count : 0; set => Counts[Category.Count] = value; }
        public int Max => Counts.TryGetValue(Category.Max, out var max) ? max : 0;
        public bool HaveItem => Count > 0;

        public string Key => Uid;

        /// <summary>
        /// Whether the item serves the operation: building takes a hammer.
        /// </summary>
        public bool MyOperation(Things.Enums.OperationType operation) =>
            operation == Things.Enums.OperationType.Building && (Use == Things.Enums.ThingUse.Hammer || Use == Things.Enums.ThingUse.MetalHammer);

        /// <summary>
        /// What kind of resource the thing is, its size and how rarely it drops; its price in crafts and in
        /// dublons (its cost), and its picture.
        /// </summary>
        public Statistics.TypeResource TypeResource;
        public TypeSize Size;
        public TypeDropRate DropRate;

        public int PriceInCraft => Cost;

        public int PriceInDublons => Cost;

        public string GetImageId(string uid) => Icon ?? uid;

        /// <summary>
        /// As a station's slot holds it: the product queued in the slot, the station it is made at, a copy,
        /// and an item of a kind with its durability and counts.
        /// </summary>
        [System.NonSerialized] private Product _product;
        [System.Text.Json.Serialization.JsonIgnore] public Product Product { get => _product ??= new Product(this); set => _product = value; }
        public string StationName;

        public Item Clone()
        {
            var item = (Item)MemberwiseClone();
            item._product = _product?.Clone();
            return item;
        }

        public Item()
        {
        }

        public Item(ThingType uid, int durability, int[] counts)
        {
            _uid = uid;
            Durability = durability;
            Count = counts.Length > 0 ? counts[0] : 0;
        }

        /// <summary>
        /// The thing as the one segment it is made of, and its essences: what it is besides a thing (what
        /// eating it or building it does), by type.
        /// </summary>
        public Item[] Segments => new[] { this };

        public System.Collections.Generic.Dictionary<System.Type, Essence> Essences
        {
            get
            {
                var essences = new System.Collections.Generic.Dictionary<System.Type, Essence>();
                foreach (var part in new object[] { OnConsume, OnBuild })
                    if (part != null)
                        essences[part.GetType()] = new Essence(part);
                return essences;
            }
        }
    }

    /// <summary>
    /// One of the things an item is, holding its value.
    /// </summary>
    public class Essence
    {
        private readonly object _value;

        public Essence(object value) => _value = value;

        public object GetValue() => _value;
    }
}
