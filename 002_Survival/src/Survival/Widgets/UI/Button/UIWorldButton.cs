/*
 * Keeps one click callback: Listen replaces any earlier one, Unlisten clears it, and OnClick calls
 * it only while one is set.
 */
using System;
using UnityEngine;
namespace Survival.Widgets.UI.Button {
	public partial class UIWorldButton : MonoBehaviour, Survival.Widgets.UI.Button.Interfaces.IWorldButton {
		private Action _onClick;

		public void Listen(Action onClick) {
			this._onClick = onClick;
		}

		public void Unlisten() {
			this._onClick = null;
		}

		public void OnClick() {
			if (this._onClick != null) {
				this._onClick();
			}
		}
	}
}
