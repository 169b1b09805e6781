using Acme.Localization.Components;
using UnityEngine;

namespace Survival.Widgets.UI.Button {
	public partial class UIWorldButton {
		[SerializeField] private TextLocalization _text;

		/// <summary>
		/// Shows the text of that localization key on the button.
		/// </summary>
		public void SetText(string uid) {
			this._text.Key = uid;
		}

		public TextLocalization GetText() {
			return this._text;
		}
	}
}
