/*
 * Switches each listed graphic along with the state, then calls base Set and ShowEnabled or
 * ShowDisabled.
 */
using System.Collections.Generic;
using Survival.Widgets.UI.Button.Interfaces;
using UnityEngine;
using UnityEngine.UI;
namespace Survival.Widgets.UI.Button {
	public class UISwitchButton3 : UISwitchButton2 {
		[SerializeField]
		private List<MaskableGraphic> _graphicsForDisable;

		/// <summary>
		/// As an override, this also runs from the base class's three-argument Set and its
		/// IsEnabled setter.
		/// </summary>
		public override void Set(bool enable) {
			foreach (var graph in this._graphicsForDisable) {
				graph.enabled = enable;
			}
			
			base.Set(enable);
			if (enable) {
				ShowEnabled();
				return;
			}
			
			ShowDisabled();
		}
	}
}
