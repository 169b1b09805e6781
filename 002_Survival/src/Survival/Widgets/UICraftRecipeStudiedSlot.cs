using UnityEngine;

namespace Survival.Widgets
{
	public class UICraftRecipeStudiedSlot : UIRecipeUpgradableSlot
	{
		[SerializeField] private GameObject _redMarker;
		[SerializeField] private GameObject _greenMarker;
		
		/// <summary>
		/// A true argument hides the slot; false shows it.
		/// </summary>
		public void Set(bool isHide)
		{
			gameObject.SetActive(!isHide);
		}

		/// <summary>
		/// The red and green markers are independent, so both can show at once.
		/// </summary>
		public void ShowRedMarker(bool show)
		{
			_redMarker.SetActive(show);
		}

		public void ShowGreenMarker(bool show)
		{
			_greenMarker.SetActive(show);
		}
	}
}
