/*
 * Holds the use, remove and split buttons of one item action panel, binds their click callbacks
 * and shows or hides each button on request.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;

namespace Survival.Controllers.ActionWithItemsButtons {
	public class ActionWithItemsView : MonoBehaviour {
		[SerializeField] private UISwitchButton _useButton;
		[SerializeField] private UISwitchButton _removeButton;
		[SerializeField] private UISwitchButton _splitButton;

		/// <summary>
		/// Assigns rather than adds, so a later Listen replaces the earlier handlers; Unlisten
		/// clears all three.
		/// </summary>
		public void Listen(Action onUse, Action onRemove, Action onSplit) {
			_useButton.onClick = onUse;
			_removeButton.onClick = onRemove;
			_splitButton.onClick = onSplit;
		}

		public void Unlisten() {
			_useButton.onClick = null;
			_removeButton.onClick = null;
			_splitButton.onClick = null;
		}

		public void EnableUseButton(bool enable) {
			// The manager calls this every step; the activeSelf check skips SetActive when the
			// state already matches.
			if (_useButton.gameObject.activeSelf != enable)
			{
				_useButton.gameObject.SetActive(enable);
			}
		}

		public void EnableRemoveButton(bool enable) {
			if (_removeButton.gameObject.activeSelf != enable)
			{
				_removeButton.gameObject.SetActive(enable);
			}
		}

		public void EnableSplitButton(bool enable) {
			if (_splitButton.gameObject.activeSelf != enable)
			{
				_splitButton.gameObject.SetActive(enable);
			}
		}

		public void EnableBottomButtons(bool enable)
		{
		}
	}
}
