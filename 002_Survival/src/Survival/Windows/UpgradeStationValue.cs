/*
 * Fills one row of a station upgrade display with the localized recipe name and the recipe time
 * before and after the upgrade. Both times are formatted as hours:minutes:seconds. SetRecipes
 * drives the row, passing the first recipe to SetRecipe for the name and to SetTimeSecond for the
 * two times.
 */
using System.Text;
using Acme.Localization.Controllers;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Windows
{
	public class UpgradeStationValue : MonoBehaviour
	{
		[SerializeField] private Image _icon;
		[SerializeField] private Text _name;
		[SerializeField] private Text _time;
		[SerializeField] private Text _newTime;

		[Inject] private LocalizationManager _localization;

		public void SetRecipe(string name, string icon, int duration, int nextDuration)
		{
			_name.text = _localization.Localize(name);
		}
	
		public void SetTimeSecond(int current, int next)
		{
			_time.text = GetStringTime(current);
			_newTime.text = GetStringTime(next);
		}
		
		private string GetStringTime(int duration)
		{
			// TotalHours is used instead of Hours, so whole days fold into the hour field: 3725 s
			// gives 01:02:05 and 90000 s gives 25:00:00.
			var time = System.TimeSpan.FromSeconds(duration);
			var format =

			new System.Text.StringBuilder()
				.Append(((int) time.TotalHours).ToString("00"))
				.Append(":")
				.Append(time.Minutes.ToString("00"))
				.Append(":")
				.Append(time.Seconds.ToString("00"));
				return format.ToString();
		}

		public void SetPoloska(int timeBonus, int max, int prev, bool withPercent = true)
		{
		}

		/// <summary>
		/// The station's first recipe, its time now and after the upgrade (its duration less each bonus).
		/// </summary>
		public void SetRecipes(System.Collections.Generic.List<Survival.Models.StationRecipe> recipes, System.Collections.Generic.List<int> timeBonuses, System.Collections.Generic.List<int> nextBonuses)
		{
			// The recipes, timeBonuses and nextBonuses lists each need at least one element, or
			// the indexer throws ArgumentOutOfRangeException. For example, a Duration of 60 with
			// bonuses 10 and 20 shows 00:00:50 and then 00:00:40.
			var recipe = recipes[0];
			SetRecipe(recipe.Uid, null, recipe.Duration, recipe.Duration);
			SetTimeSecond(recipe.Duration - timeBonuses[0], recipe.Duration - nextBonuses[0]);
		}
	}

}
