using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Things.Models
{
    /// <summary>
    /// The database of every item and recipe, looked up by uid. The loaded asset is also reachable
    /// as Instance for code that is not injected.
    /// </summary>
    [CreateAssetMenu]
    public class Items : ScriptableObject
    {
        private static Items _instance;

        [SerializeField] private List<Item> _list = new List<Item>();
        [SerializeField] private List<Recipe> _recipes = new List<Recipe>();

        /// <summary>
        /// The uids of the containers an old save held, in their saved order (the backpack, the ammo and
        /// the belt at 12, 13 and 14, as the save's migration reads them).
        /// </summary>
        public List<string> Containers = new List<string>
        {
            "stuffer", "pocket_3", "pocket_4", "pocket_2", "pocket_5", "pocket_9", "pocket_8", "pocket_6", "pocket_7",
            "pocket_10", "pocket_11", "pocket_1", "inventory", "pocket_0", "belt", "life_support", "pocket_12", "medecine_box"
        };

        public static Items Instance => _instance != null ? _instance : _instance = Resources.Load<Items>(nameof(Items));

        public List<Item> AllItems => _list;

        public List<Recipe> Recipes => _recipes;

        public int Count => _list.Count;

        private void OnEnable()
        {
            _instance = this;
        }

        /// <summary>
        /// The item of the uid; a missing uid is logged and gives null.
        /// </summary>
        public Item Get(string uid)
        {
            var item = GetOrNull(uid);
            if (item == null)
                Debug.LogError($"Items: no item '{uid}'");
            return item;
        }

        public Item Get(int index) => index >= 0 && index < _list.Count ? _list[index] : null;

        public Item GetOrNull(string uid)
        {
            if (string.IsNullOrEmpty(uid))
                return null;
            return _list.Find(x => x != null && x.Uid == uid);
        }

        public Item Find(string uid) => GetOrNull(uid);

        public Item GetById(string uid) => GetOrNull(uid);

        public Item GetByUid(string uid) => GetOrNull(uid);

        public Item GetItemForId(string uid) => GetOrNull(uid);

        /// <summary>
        /// How many of the item fit in one cell; an unknown item doesn't stack.
        /// </summary>
        public int GetStackSize(string uid)
        {
            var item = GetOrNull(uid);
            return item != null && item.Stackable ? item.StackSize : 1;
        }

        /// <summary>
        /// The items a prize gives apart from the others (null when the database has none).
        /// </summary>
        public Item Dublons => GetOrNull("dublon");

        public Item RandomBox => GetOrNull("random_box");

        /// <summary>
        /// The recipes, one for each thing they make (the first recipe of a thing stands for it).
        /// </summary>
        public List<Recipe> GetUnique() =>
            _recipes.GroupBy(r => r.Result?.Thing.Value ?? r.Uid).Select(g => g.First()).ToList();

        /// <summary>
        /// The items of a kind (its number).
        /// </summary>
        public List<Item> GetByType(int type) => _list.FindAll(x => x != null && (int)x.Kind == type);

        /// <summary>
        /// The needs (hunger, thirst...) the list holds as things; a shop cell shows no icon for them.
        /// </summary>
        public List<string> Needs = new List<string>();

        public Item this[string uid] => Get(uid);

        public Item GetThing(string uid) => Get(uid);

        /// <summary>
        /// The items by uid.
        /// </summary>
        public Dictionary<string, Item> Things => System.Linq.Enumerable.ToDictionary(_list.FindAll(x => x != null), x => x.Uid.Value);

        /// <summary>
        /// The item of that uid (the container it is kept in doesn't change which).
        /// </summary>
        public Item GetBy(string uid, string container = null) => GetOrNull(uid);

        /// <summary>
        /// How much of its damage a worn weapon keeps: its durability over the full durability,
        /// no less than the floor's share (120, 30: 90 keeps 0.75, 10 keeps 0.25).
        /// </summary>
        public float GetDeterioration(int full, int floor, float durability) =>
            Mathf.Clamp(durability, floor, full) / full;

        public System.Collections.Generic.IEnumerable<Meta<Item>> Value => System.Linq.Enumerable.Select(_list, x => new Meta<Item> { Value = x });

        /// <summary>
        /// The recipe (or the item) of that uid.
        /// </summary>
        public T GetData<T>(string uid) where T : class => _recipes.Find(x => x.Uid == uid) as T ?? GetOrNull(uid) as T;

        /// <summary>
        /// Writes what the game keeps on the device now (the player's things are kept as they change).
        /// </summary>
        public void SaveItems() => PlayerPrefs.Save();

        /// <summary>
        /// Keeps a count of that kind for the item of the uid.
        /// </summary>
        public void Set(string uid, Item.Category category, int value)
        {
            var item = GetOrNull(uid);
            if (item != null)
                item.Counts[category] = value;
        }

        /// <summary>
        /// The player's inventories by name (the bag), as the inventory registers them. TryAdd puts count of
        /// the thing into the one named, or takes it out for a negative count, and tells whether it could.
        /// </summary>
        [System.NonSerialized] public readonly Dictionary<string, Containers.IStorage> Storages = new Dictionary<string, Containers.IStorage>();

        public bool TryAdd(string container, string uid, int count, int durability) =>
            Storages.TryGetValue(container, out var storage) &&
            (count < 0 ? storage.Container.Remove(uid, -count) : storage.Container.Put(uid, count, durability));
    }
}
