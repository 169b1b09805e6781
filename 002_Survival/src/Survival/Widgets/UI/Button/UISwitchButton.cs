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

		/// <summary>
		/// The click listener, handed this button; null takes it off.
		/// </summary>
		public System.Action<UISwitchButton> Action {
			set { if (value == null) Unlisten(); else Listen(() => value(this)); }
		}

		/// <summary>
		/// Hides the button, or shows it when hide is false.
		/// </summary>
		public void Hide(bool hide) => gameObject.SetActive(!hide);
	}
}
