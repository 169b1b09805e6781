/*
 * Drives the backpack upgrade window. A controller wires six button callbacks through Listen and
 * removes them with Unlisten. It fills in the level, slot and cost texts and switches which of the
 * two action buttons is usable depending on whether the inventory is full.
 */
using System;
using Acme.Gui.Abstractions;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIPanels
{
	public class UIBackpackInfoPanel : AbstractWindowPrefab
	{
		[SerializeField]
		private UISimpleButton _close;

		[SerializeField]
		private UISimpleButton _dublons;

		[SerializeField]
		private UISimpleButton _extend;

		[SerializeField]
		private UISimpleButton _cancel;

		[SerializeField]
		private UISimpleButton _ok;

		[SerializeField]
		private UISimpleButton _video;

		[SerializeField]
		private Text _backpackLevel;

		[SerializeField]
		private Text _slots;

		[SerializeField]
		private Text _cost;

		[SerializeField]
		private Image _icon;

		/// <summary>
		/// Each callback goes to its own button. Unlisten must release all six, or handlers stay
		/// attached when the panel is reused.
		/// </summary>
		public void Listen(Action onClose, Action onDublons, Action onCancel, Action onOk, Action onVideo, Action onExtend)
		{
			this._close.Listen(onClose);
			this._dublons.Listen(onDublons);
			this._cancel.Listen(onCancel);
			this._ok.Listen(onOk);
			this._video.Listen(onVideo);
			this._extend.Listen(onExtend);
		}

		public override void Unlisten()
		{
			this._close.Unlisten();
			this._dublons.Unlisten();
			this._cancel.Unlisten();
			this._ok.Unlisten();
			this._video.Unlisten();
			this._extend.Unlisten();
		}

		public void SetText(string levels, string slots, int cost)
		{
			this._backpackLevel.text = levels;
			this._slots.text = slots;
			// The cost is written as a plain integer with no currency formatting.
			this._cost.text = cost.ToString();
		}

		public void InventoryFull(bool isFull)
		{
			// The two buttons are always opposite: a full inventory enables extend and disables
			// video, and a non-full one does the reverse.
			this._video.interactable = !isFull;
			this._extend.interactable = isFull;
		}

		public Text priceText;
	}
}
