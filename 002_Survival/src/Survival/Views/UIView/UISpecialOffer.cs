/*
 * Special-offer popup with several layout views, of which UpdateInfo shows only one, chosen by the
 * offer part's View value. SetData and Listen address a single layout by index, while Unlisten
 * clears every layout.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using Survival.Models;
using Survival.SpecialOfferModul;
using Things.Models;

namespace Survival.Views.UIView
{
	public class UISpecialOffer : AbstractWindowPrefab, IPopUp
	{
		[UnityEngine.SerializeField]
		private SpecialOfferViewSetter[] _views;

		private int _currentIndex;

		public void SetData(int index, string realMoney, string moneyForGive, List<Item> items, List<int> amount)
		{
			// The index picks the layout directly, so it must lie between 0 and _views.Length - 1.
			_views[index].SetData(realMoney, moneyForGive, items, amount);
		}

		public void Listen(int index, Action onBuy, Action onClose)
		{
			_views[index].Listen(onBuy, onClose);
		}

		public override void Unlisten()
		{
			// Every layout is released, not only the one on screen.
			foreach (var view in _views)
				view.Unlisten();
		}

		/// <summary>
		/// Shows the offer in its layout alone, on a canvas drawn by the camera, and tells the layout's index.
		/// </summary>
		public void UpdateInfo(Survival.Data.SpecialOfferPart part, UnityEngine.Camera camera, Action<int> onIndex)
		{
			_currentIndex = part.View;
			Part = part;
			var canvas = GetComponentInParent<UnityEngine.Canvas>();
			// The camera is assigned only when a parent Canvas exists; otherwise the canvas is
			// left alone.
			if (canvas != null)
				canvas.worldCamera = camera;
			// With three layouts and View 1, only the second stays active; a View outside the
			// range hides all of them, yet onIndex still receives it.
			for (var i = 0; i < _views.Length; i++)
				_views[i].gameObject.SetActive(i == _currentIndex);
			onIndex?.Invoke(_currentIndex);
		}

		/// <summary>
		/// The offer shown.
		/// </summary>
		public Survival.Data.SpecialOfferPart Part { get; private set; }
	}
}
