using System;
using UnityEngine;
namespace Survival.Widgets.UI.Button {
	public class UITabSwitchGroup : MonoBehaviour {
		[SerializeField]
		private UITabSwitch[] _switches;

		public void Listen(Action<string> onClick) {
			UITabSwitch[] switches = this._switches;
			for (int i = 0; i < switches.Length; i++) {
				switches[i].Listen(onClick);
			}
		}

		public void Unlisten() {
			UITabSwitch[] switches = this._switches;
			for (int i = 0; i < switches.Length; i++) {
				switches[i].Unlisten();
			}
		}

		/// <summary>
		/// Matching switches fire their listener, so the group's listener also hears its own
		/// SetSwitch calls.
		/// </summary>
		public void SetSwitch(string type) {
			UITabSwitch[] switches = this._switches;
			for (int i = 0; i < switches.Length; i++) {
				switches[i].CheckSwitch(type);
			}
		}

		/// <summary>
		/// Shows or hides every switch together, not only the matching one, then re-highlights
		/// them.
		/// </summary>
		public void SetSwitchVisible(string type, bool active) {
			UITabSwitch[] switches = this._switches;
			for (int i = 0; i < switches.Length; i++) {
				switches[i].gameObject.SetActive(active);
				switches[i].CheckSwitch(type);
			}
		}

		public void HideSwitches() {
			UITabSwitch[] switches = this._switches;
			for (int i = 0; i < switches.Length; i++) {
				switches[i].gameObject.SetActive(false);
			}
		}
	}
}
