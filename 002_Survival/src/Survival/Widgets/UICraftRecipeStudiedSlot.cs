/*
 * A recipe slot that can hide itself, toggle red and green markers, and mark a recipe the player
 * has not yet studied with the red marker.
 */
using UnityEngine;

namespace Survival.Widgets
{
	public class UICraftRecipeStudiedSlot : UIRecipeUpgradableSlot
	{
		[SerializeField] private GameObject _redMarker;
		[SerializeField] private GameObject _greenMarker;
		
		public void Set(bool isHide)
		{
			gameObject.SetActive(!isHide);
		}

		public void ShowRedMarker(bool show)
		{
			_redMarker.SetActive(show);
		}

		public void ShowGreenMarker(bool show)
		{
			_greenMarker.SetActive(show);
		}

		/// <summary>
		/// Shows the recipe, red-marked while the player hasn't studied it; selected (and flashed) or not.
		/// </summary>
		public void Listen(Things.Models.Recipe recipe, Save.Models.PlayerJson player)
		{
			// A null RecipeUids list counts as not studied, because the null-conditional result is
			// not equal to true.
			var studied = player.RecipeUids?.Contains(recipe.Uid) == true;
			Set(recipe.Uid, recipe.Icon, studied, false, false, recipe.Result?.Item);
			ShowRedMarker(!studied);
		}

		public void SwitchButtonState(bool selected, bool flash = false)
		{
			// Flash is applied on every call, so calling without the flag turns flashing off.
			if (selected) Select(); else Deselect();
			Flash(flash);
		}
	}
}
