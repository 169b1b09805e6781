/*
 * A BaseDescriptionManager whose constructor accepts a description base, a localization manager,
 * an items database and effects data, and whose Show override takes the clicked description object
 * and the description view.
 */
using Acme.Localization.Controllers;
using InteractableDescription.Abstracts;
using InteractableDescription.Enums;
using Survival.Scales.DataBase;
using Things.Models;

namespace InteractableDescription.Managers
{
	public class FoodDescriptionManager : BaseDescriptionManager
	{
		private readonly DescriptionBase _db;
		private readonly LocalizationManager _localization;
		private readonly Items _itemsDb;
		private readonly EffectsData _effectsData;
		
		public FoodDescriptionManager(DescriptionBase db, LocalizationManager localization, Items itemsDB, EffectsData effectsData)
		{

		}
		
		#region override
		
		/// <summary>
		/// These are get-only auto-properties with no initializer, so in the code here they return
		/// each enum's default value.
		/// </summary>
		public override ObjectDescriptionType Type { get; }
		public override DescriptionType TypeDescription { get; }

		public override void Show(Test.BaseObjectDescription obj, Views.BaseDescription description)
		{

		}
		
		#endregion
	}
}
