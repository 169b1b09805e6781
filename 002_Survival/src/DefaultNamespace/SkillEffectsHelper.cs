using System.Collections.Generic;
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
		/// Static lookup tables shared across instances; SetLists fills them and ClearAll empties
		/// them, so the static Is... queries depend on SetLists having run.
		/// </summary>
		private static readonly Dictionary<string, List<string>> _res;

		private static readonly Dictionary<string, List<string>> _recipes;

		private static readonly Dictionary<string, List<string>> _items;

		public void SetLists()
		{
		}

		private void ClearAll()
		{
		}

		private List<string> GetItemsInGroup(params ThingGroup[] groups)
		{
			return null;
		}

		private List<string> GetListResourcesForCreateClass(params ThingClass[] classes)
		{
			return null;
		}

		private List<string> GetStationRecipes(string station)
		{
			return null;
		}

		private List<string> GetListRecipesForFood()
		{
			return null;
		}

		public static bool IsItemInGroup(string group, string item)
		{
			return false;
		}

		public static bool IsItemForCreateClass(string itemClass, string item)
		{
			return false;
		}

		public static bool IsRecipeInStation(string station, string uid)
		{
			return false;
		}

		public void ChangeClothEffects(float coef)
		{
		}

		public void ChangeArmor()
		{
		}

		public void ChangeMaxHP()
		{
		}

		static SkillEffectsHelper()
		{
		}
	}
}
