using UnityEngine;
namespace Survival.Widgets.UI.Button.Interfaces {
	public class UISwitchButton2 : UISimpleButton {
		[SerializeField]
		private GameObject _enabled;

		[SerializeField]
		private GameObject _disabled;

		/// <summary>
		/// Virtual so subclasses can add effects; shows exactly one object.
		/// </summary>
		public virtual void Set(bool enable) {
			this._enabled.SetActive(enable);
			this._disabled.SetActive(!enable);
		}
	}
}
