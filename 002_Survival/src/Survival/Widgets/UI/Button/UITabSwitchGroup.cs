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

		/// <summary>
		/// The group as its switcher: a tab clicked fires OnChangeType with its uid; its switches; a
		/// switch shown or hidden; a tab chosen (the list scrolled or not); shown once the player studied a recipe.
		/// </summary>
		public UITabSwitchGroup Switcher => this;
		public event Action<string> OnChangeType;
		public UITabSwitch[] Switchers => _switches;
		public void Listen() => Listen(type => OnChangeType?.Invoke(type));
		public void SetActive(UITabSwitch switcher, bool active) => switcher.gameObject.SetActive(active);
		public void ChangeType(string type, bool isScroll) => SetSwitch(type);
		public void OnStudied(Save.Models.PlayerJson player) => gameObject.SetActive(player.RecipeUids?.Count > 0);
	}
}
