using System;
using DefaultNamespace;
using UnityEngine;

namespace Survival.Models
{
	/// <summary>
	/// Crafting station definition; every array may be empty in data, so readers should allow a
	/// length of 0.
	/// </summary>
	[Serializable]
	public class Station
	{
		public string Uid;
		public string Kind;
		public LongEntry[] Entries;
		public StringEntry[] StringEntries;
		public Containers.Models.Storage.Settings[] Containers;
		public StationRecipe[] Recipes;
		public StationUpgrade[] Upgrades;
		/// <summary>
		/// The models the station runs on (the gift tree's gifts).
		/// </summary>
		public System.Collections.Generic.List<ScriptableObject> Models = new System.Collections.Generic.List<ScriptableObject>();
		public int Slots;
		/// <summary>
		/// Holds per-slot costs separately from Slots; nothing here keeps the two counts equal.
		/// </summary>
		public int[] SlotCosts;
		public string Icon;

		public void Inject(Things.Models.Items db)
		{
			foreach (var recipe in Recipes)
			{
				recipe.Inject(db);
				recipe.StationData = this;
			}
			foreach (var upgrade in Upgrades)
				upgrade.Inject(db);
		}

		/// <summary>
		/// Whether its recipes are cooked free in turn (QuestStationsHelper).
		/// </summary>
		public bool FreeCooking;

		/// <summary>
		/// The hours the station's production may take at most.
		/// </summary>
		public int MaxHours;

		public System.Collections.Generic.List<StationRecipe> StationRecipes => new System.Collections.Generic.List<StationRecipe>(Recipes);

		/// <summary>
		/// The kind of station (none when its kind names no type), and its prefab: its kind.
		/// </summary>
		public StationType? Type => System.Enum.TryParse(Kind, true, out StationType type) ? type : null;

		public string StationPrefab => Kind;

		/// <summary>
		/// The fuel a burner's flight burns.
		/// </summary>
		public int ResourcePerBurn;

		/// <summary>
		/// The recipes it makes; its name as the logs show it; its kind.
		/// </summary>
		public StationRecipe[] GetRecipesDone() => Recipes;

		public string debugName => Uid;

		public string Category => Kind;

		/// <summary>
		/// The station as its description: its chain of processes (none: a single one), its building (its
		/// key, its advert icon and its making time's tier).
		/// </summary>
		public string[] Chain;
		public string AdIcon;
		public Survival.Enums.ManufacturingTimeEnum CoocTimer;
		public Station Building => this;
		public string Key => Uid;

		/// <summary>
		/// The station's name: its kind.
		/// </summary>
		public string Name => Kind;
	}
}
