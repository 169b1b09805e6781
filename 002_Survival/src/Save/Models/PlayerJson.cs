using System;
using System.Collections.Generic;
using Containers.Models;
using DefaultNamespace;
using Survival.Models;
using Things.Models;
using UnityEngine;

namespace Save.Models {
	// Namespace: Save.Models
	[Serializable]
	[Il2CppDummyDll.Token(Token = "0x2000089")]
	public class PlayerJson
	{
		// Fields
		[Il2CppDummyDll.Token(Token = "0x4000260")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x10")]
		public Vector3 Position; // 0x10

		/// <summary>
		/// PlayerJson is the serialized form of the player's saved state. Renaming a field loses
		/// its value on load from existing saves.
		/// </summary>
		[Il2CppDummyDll.Token(Token = "0x4000261")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x1C")]
		public int Level; // 0x1C

		[Il2CppDummyDll.Token(Token = "0x4000262")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x20")]
		public string Name; // 0x20

		/// <summary>
		/// The field names CurrentExpirience, Dublon and IsDie are spelled as they are stored. Keep
		/// the spellings, or old saves stop loading these values.
		/// </summary>
		[Il2CppDummyDll.Token(Token = "0x4000263")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x28")]
		public float CurrentExpirience; // 0x28

		[Il2CppDummyDll.Token(Token = "0x4000264")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x2C")]
		public int Dublon; // 0x2C

		[Il2CppDummyDll.Token(Token = "0x4000265")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x30")]
		public bool IsDie; // 0x30

		[Il2CppDummyDll.Token(Token = "0x4000266")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x34")]
		public RespawnType RespawnType; // 0x34

		[Il2CppDummyDll.Token(Token = "0x4000267")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x38")]
		public string Death; // 0x38

		/// <summary>
		/// Hunger, Thirst and Health share the Status shape, which holds a value, two timers and a
		/// step.
		/// </summary>
		[Il2CppDummyDll.Token(Token = "0x4000268")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x40")]
		public Status Hunger; // 0x40

		[Il2CppDummyDll.Token(Token = "0x4000269")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x48")]
		public Status Thirst; // 0x48

		[Il2CppDummyDll.Token(Token = "0x400026A")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x50")]
		public Status Health; // 0x50

		[Il2CppDummyDll.Token(Token = "0x400026B")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x58")]
		public List<StorageJson> Containers; // 0x58

		/// <summary>
		/// UidEntries is paired with Entries, and UidStringEntries with StringEntries. Index i in
		/// one array belongs to index i in the other, so the lengths must match.
		/// </summary>
		[Il2CppDummyDll.Token(Token = "0x400026C")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x60")]
		public string[] UidEntries; // 0x60

		[Il2CppDummyDll.Token(Token = "0x400026D")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x68")]
		public LongEntry[] Entries; // 0x68

		[Il2CppDummyDll.Token(Token = "0x400026E")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x70")]
		public string[] UidStringEntries; // 0x70

		[Il2CppDummyDll.Token(Token = "0x400026F")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x78")]
		public StringEntry[] StringEntries; // 0x78

		[Il2CppDummyDll.Token(Token = "0x4000270")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x80")]
		public List<Ingredient> SavedItems; // 0x80

		/// <summary>
		/// RecipeUids and RecipeTimers are parallel lists. Adding or removing an item in one
		/// without the other shifts every later pairing.
		/// </summary>
		[Il2CppDummyDll.Token(Token = "0x4000271")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x88")]
		public List<string> RecipeUids; // 0x88

		[Il2CppDummyDll.Token(Token = "0x4000272")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x90")]
		public List<long> RecipeTimers; // 0x90

		/// <summary>
		/// Both times are floats, so precision falls as the values grow large.
		/// </summary>
		[Il2CppDummyDll.Token(Token = "0x4000273")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x98")]
		public float TotalPlayerTime; // 0x98

		[Il2CppDummyDll.Token(Token = "0x4000274")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x9C")]
		public float CurrentWorldTime; // 0x9C

		[Il2CppDummyDll.Token(Token = "0x4000275")]
		[Il2CppDummyDll.FieldOffset(Offset = "0xA0")]
		public bool ToCharacteristic; // 0xA0

		/// <summary>
		/// The player's main container and the things given apart from the containers.
		/// </summary>
		public CellJson Container;

		public List<Item> Items = new List<Item>();

		/// <summary>
		/// Seconds played in this game.
		/// </summary>
		public int Seconds;

		/// <summary>
		/// The fishing minigame's saves: its pay, the fish it gave and those kept.
		/// </summary>
		public PlayerSalary Salary = new PlayerSalary();
		public QuestInfoJson QuestInfo = new QuestInfoJson();
		public FishingInventoryJson FishingInventory = new FishingInventoryJson();

		/// <summary>
		/// The crafts the player started from the craft info panel.
		/// </summary>
		public int CraftingSpinCount;

		/// <summary>
		/// A belt slot a quest unlocked, and one bought, that the inventory opens the next time it shows.
		/// </summary>
		public bool UnlockQuestBelt;
		public bool UnlockAddBelt;

		/// <summary>
		/// The player's processes, the player's storages by whose they are, and the parts the player keeps
		/// (one of a kind, made when first asked for).
		/// </summary>
		public ProcessesJson Processes = new ProcessesJson();

		[NonSerialized, System.Text.Json.Serialization.JsonIgnore] public readonly CellContainersJson CellContainers = new CellContainersJson();

		[NonSerialized] private readonly Dictionary<Type, object> _instances = new Dictionary<Type, object>();

		public T Instance<T>(object key) where T : new() =>
			(T)(_instances.TryGetValue(typeof(T), out var instance) ? instance : _instances[typeof(T)] = new T());

		public class CellContainersJson : Dictionary<global::Containers.StorageUser.Type, global::Containers.Controllers.CellContainer>
		{
			public global::Containers.Controllers.CellContainer Find(global::Containers.StorageUser.Type type) => TryGetValue(type, out var container) ? container : null;
		}
	}
}
