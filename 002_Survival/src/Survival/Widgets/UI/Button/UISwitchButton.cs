using Survival.Widgets.UI.Button.Interfaces;
using UnityEngine;
namespace Survival.Widgets.UI.Button {
	public class UISwitchButton : UISimpleButton {
		[SerializeField]
		private GameObject _enabled;

		[SerializeField]
		private GameObject _disabled;

		/// <summary>
		/// Shows exactly one of the two objects; both must be assigned.
		/// </summary>
		public void Set(bool enable) {
			this._enabled.SetActive(enable);
			this._disabled.SetActive(!enable);
		}
	}
}
