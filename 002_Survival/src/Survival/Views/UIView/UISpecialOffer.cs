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
	/// <summary>
	/// Special offer popup that implements IPopUp. One prefab carries several
	/// SpecialOfferViewSetter layouts, and an index picks which one is in use.
	/// </summary>
	public class UISpecialOffer : AbstractWindowPrefab, IPopUp
	{
		[UnityEngine.SerializeField]
		private SpecialOfferViewSetter[] _views;

		/// <summary>
		/// Index into _views for the layout currently shown. It must stay inside the bounds of the
		/// _views array.
		/// </summary>
		private int _currentIndex;

		/// <summary>
		/// The items and amount lists go together position by position, so both must have the same
		/// length.
		/// </summary>
		public void SetData(int index, string realMoney, string moneyForGive, List<Item> items, List<int> amount)
		{
		}

		public void Listen(int index, Action onBuy, Action onClose)
		{
		}

		public override void Unlisten()
		{
		}
	}
}
