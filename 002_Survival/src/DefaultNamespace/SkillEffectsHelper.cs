/*
 * Builds static lookup tables from the item database and the stations, then answers name-based
 * membership questions against them. It also pushes the armour coefficient onto the effects of
 * clothing items. SetLists clears and refills the three tables, so the static Is* queries return
 * false for every key until it has run. The tables are static, so every instance shares them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Things.Enums;

namespace DefaultNamespace
{
	public class SkillEffectsHelper
	{
		private readonly Things.Models.Items _itemsDb;

		private readonly global::Survival.Models.Stations _stations;

		private readonly global::Survival.Scales.DataBase.EffectsData _effectsData;

		private readonly Other.ArmorCorrection _armorCorrection;

		private readonly Other.HpCorrection _hpCorrection;

		/// <summary>
		/// Keyed by ThingClass name: the ingredient thing ids of every recipe whose result item has
		/// that class.
		/// </summary>
		private static readonly Dictionary<string, List<string>> _res;

		/// <summary>
		/// Keyed by station kind, with each station's recipe uids, plus a "Food" entry holding
		/// every recipe that yields food.
		/// </summary>
		private static readonly Dictionary<string, List<string>> _recipes;

		/// <summary>
		/// Keyed by ThingGroup name: the uids of the items in that group.
		/// </summary>
		private static readonly Dictionary<string, List<string>> _items;

		/// <summary>
		/// Lists, by name, the items of each group, the resources of the recipes making each class
		/// and the recipes of each station (food recipes under the Food class's name).
		/// </summary>
		public void SetLists()
		{
			// Clearing first drops entries for stations or groups that no longer exist.
			ClearAll();
			foreach (ThingGroup group in Enum.GetValues(typeof(ThingGroup)))
				_items[group.ToString()] = GetItemsInGroup(group);
			foreach (ThingClass kind in Enum.GetValues(typeof(ThingClass)))
				_res[kind.ToString()] = GetListResourcesForCreateClass(kind);
			foreach (var station in _stations.List)
				_recipes[station.Kind] = GetStationRecipes(station.Kind);
			// This runs after the station loop, so it replaces the entries of any station whose
			// kind is "Food".
			_recipes[ThingClass.Food.ToString()] = GetListRecipesForFood();
		}

		private void ClearAll()
		{
			_res.Clear();
			_recipes.Clear();
			_items.Clear();
		}

		private List<string> GetItemsInGroup(params ThingGroup[] groups)
		{
			return _itemsDb.AllItems.Where(i => groups.Contains(i.Group)).Select(i => i.Uid.Value).ToList();
		}

		private List<string> GetListResourcesForCreateClass(params ThingClass[] classes)
		{
			// For example, if two Hat recipes use cloth and thread, and one of them also uses
			// cloth twice, the Hat entry is cloth and thread.
			return _itemsDb.Recipes.Where(r => IsResultOf(r, classes))
				.SelectMany(r => r.Ingredients.Select(i => i.Thing.Value)).Distinct().ToList();
		}

		private bool IsResultOf(Things.Models.Recipe recipe, params ThingClass[] classes)
		{
			// A recipe whose result is not found in the item database is skipped.
			var result = _itemsDb.GetOrNull(recipe.Result.Thing);
			return result != null && classes.Contains(result.Kind);
		}

		private List<string> GetStationRecipes(string station)
		{
			// An unknown station gives an empty list rather than null, so later lookups simply
			// find nothing.
			return _stations.Find(station)?.Recipes.Select(r => r.Uid).ToList() ?? new List<string>();
		}

		private List<string> GetListRecipesForFood()
		{
			return _itemsDb.Recipes.Where(r => IsResultOf(r, ThingClass.Food)).Select(r => r.Uid).ToList();
		}

		public static bool IsItemInGroup(string group, string item)
		{
			// Returns false when the group was never listed; the lookup is a linear search of the
			// list.
			return _items.TryGetValue(group, out var list) && list.Contains(item);
		}

		public static bool IsItemForCreateClass(string itemClass, string item)
		{
			return _res.TryGetValue(itemClass, out var list) && list.Contains(item);
		}

		public static bool IsRecipeInStation(string station, string uid)
		{
			return _recipes.TryGetValue(station, out var list) && list.Contains(uid);
		}

		/// <summary>
		/// The effects of the clothes (named after their items) take the coefficient's tier.
		/// </summary>
		public void ChangeClothEffects(float coef)
		{
			var clothes = new[] { ThingClass.Hat, ThingClass.Cape, ThingClass.Pants, ThingClass.Boots, ThingClass.Body, ThingClass.Overall,
				ThingClass.Clothes, ThingClass.Shoes, ThingClass.Headress, ThingClass.Gloves };
			// Effects are keyed by item uid. The keys are copied to a list first, so the loop does
			// not enumerate All while effects change. Keys with no matching clothing item are
			// skipped.
			foreach (var effect in _effectsData.All.Select(e => e.Key).ToList())
				if (_itemsDb.GetOrNull(effect) is { } item && clothes.Contains(item.Kind))
					_effectsData.ChangeEffectOnCoef(effect, coef);
		}

		/// <summary>
		/// The armour skill raises the clothes' effects to the tier of its coefficient.
		/// </summary>
		public void ChangeArmor()
		{
			// An armour coefficient that was never set reads as 1.
			ChangeClothEffects(SkillEffectsManager.GetSkillEffectCoefFromDictionary(SkillEffectType.IncArmor));
		}

		public void ChangeMaxHP()
		{
		}

		static SkillEffectsHelper()
		{
			_res = new Dictionary<string, List<string>>();
			_recipes = new Dictionary<string, List<string>>();
			_items = new Dictionary<string, List<string>>();
		}
	}
}
