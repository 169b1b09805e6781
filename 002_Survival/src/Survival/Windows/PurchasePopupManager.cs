/*
 * Generic reward popup. Open passes the icon settings to the view, keeps the caller's close
 * callback and shows the window. Closing hides it, then runs back navigation and that callback.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using LoadLevelManager.Signals;
using Survival.Views.UIView;
using UnityEngine;
using Zenject;

namespace Survival.Windows
{
	public class PurchasePopupManager : AbstractWindowManager, IOpen<PurchasePopupManager.PurchasePopupValue>, IPopUp
	{
		private readonly UIPurchasePopup _view;
		private readonly OnBack _onBack;

		/// <summary>
		/// Replaced on every Open and may be null, hence the null-conditional call.
		/// </summary>
		private System.Action _onCloseWindow;

		public override void Listen()
		{
			_view.Listen(OnClose);
		}

		public override void Unlisten()
		{
			_view.Unlisten();
		}

		public void Open(PurchasePopupValue value)
		{
			_view.SetIcon(value.Icon, value.Quantity, value.IsBigIcon, value.IsMoney, value.IsSuperBox);

			_onCloseWindow = value.OnCloseWindow;
			
			Show(); 
		}

		private void OnClose()
		{
			// Order on close: back navigation first, then the caller's callback.
			Hide(()=>
			{
				_onBack.Execute();
				
				_onCloseWindow?.Invoke();
			});
		}

		/// <summary>
		/// Data for one Open call; OnCloseWindow may be left null.
		/// </summary>
		public class PurchasePopupValue
		{
			public bool IsMoney;
			public bool IsBigIcon;
			public string Icon;
			public int Quantity;
			public bool IsSuperBox;
			public System.Action OnCloseWindow;
		}
	}
}
