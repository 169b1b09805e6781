/*
 * A blinking button that shows one face out of three child objects, chosen by type, and writes a
 * cost as text.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
namespace Survival.Widgets.UI.Button {
	public class UIVideoButton : UIBlinkButton {
		public enum ButtonType {
			None,
			Video,
			Dublons,
			NoInternet
		}

		[SerializeField]
		private GameObject _videoButton;

		[SerializeField]
		private GameObject _dublonsButton;

		[SerializeField]
		private GameObject _noInternetButton;

		[SerializeField]
		private Text _costText;

		/// <summary>
		/// Each object is active only for its own type, so None leaves all three hidden.
		/// </summary>
		public void Initialize(ButtonType type) {
			this._videoButton.SetActive(type == ButtonType.Video);
			this._dublonsButton.SetActive(type == ButtonType.Dublons);
			this._noInternetButton.SetActive(type == ButtonType.NoInternet);
		}

		public void SetCost(int cost) {
			this._costText.text = cost.ToString();
		}
	}
}
