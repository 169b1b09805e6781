/*
 * Recolors a tab label by comparing a chosen uid with its own: on a match it highlights the text
 * and passes its uid to the listener, otherwise it sets the ordinary colour.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace Survival.Widgets.UI.Button {
	public class UITabSwitch : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler {
		[SerializeField]
		private string _uid;

		[SerializeField]
		private Text _name;

		[SerializeField]
		private Color _highlight;

		[SerializeField]
		private Color _ordinary;

		private Action<string> _onClick;

		public string Uid {
			get { return this._uid; }
		}

		public void Listen(Action<string> onClick) {
			_onClick = onClick;
		}

		public void Unlisten() {
			_onClick = null;
		}

		private void ChooseSwitch() {
			if (_onClick != null) {
				_onClick(_uid);
			}
			this._name.color = this._highlight;
		}

		private void ResetSwitch() {
			this._name.color = this._ordinary;
		}

		/// <summary>
		/// A null uid throws here, since Equals is called on it; e.g. CheckSwitch("b") on tab "b"
		/// highlights and notifies, while on tab "a" it only resets the colour.
		/// </summary>
		public void CheckSwitch(string uid) {
			if (uid.Equals(this._uid)) {
				this.ChooseSwitch();
				return;
			}
			this.ResetSwitch();
		}

		public void OnPointerDown(PointerEventData eventData) {
		}

		public void OnPointerUp(PointerEventData eventData) {
			
		}
	}
}
