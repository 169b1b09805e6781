using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using LoadLevelManager.Signals;
using Survival.Views.UIView;
using UnityEngine;
using Zenject;

namespace Survival.Windows
{
	/// <summary>
	/// Reward popup. The caller's close callback runs only after the hide has finished.
	/// </summary>
	public class PurchasePopupManager : AbstractWindowManager, IOpen<PurchasePopupManager.PurchasePopupValue>, IPopUp
	{
		private readonly UIPurchasePopup _view;
		private readonly OnBack _onBack;

		private System.Action _onCloseWindow;

		public override void Listen()
		{
			_view.CloseButton.onClick.AddListener(OnClose);
		}

		public override void Unlisten()
		{
			if (_view.IsAlive) _view.CloseButton.onClick.RemoveListener(OnClose);
		}

		public void Open(PurchasePopupValue value)
		{
			// Falls back to ImageLoader.UnityLogo when no icon path is given.
			_view.Icon.sprite = ImageLoader.Instance.GetImage(value.Icon ?? ImageLoader.UnityLogo);
			// Money icons are turned 90 degrees; all other icons use identity rotation.
			_view.Icon.transform.rotation = value.IsMoney ? Quaternion.Euler(0f, 0f, 90f) : Quaternion.identity;
			// The quantity is shown with an "x" prefix, formatted by ToShortNumberString with
			// argument 1.
			_view.QuantityText.text = $"x{value.Quantity.ToShortNumberString(1)}";
			_view.BonusImageBig.sprite = value.IsBigIcon ? _view.Bonus[2] : _view.Bonus[0];

			_view.AdditionText.gameObject.SetActive(false);
			_view.ConditionText.gameObject.SetActive(false);

			var animation = value.IsBigIcon ? _view.BigIconAnimation : _view.SmallIconAnimation;
			_view.Animate(animation, true);
			_view.TextAnimation = _view.TextSecondAnimation;

			_onCloseWindow = value.OnCloseWindow;
			
			Show(); 
		}

		private void OnClose()
		{
			// Order on close: back navigation first, then the caller's callback, then every
			// animation is stopped so the next Open starts from rest.
			Hide(()=>
			{
				_onBack.Execute();
				
				_onCloseWindow?.Invoke();
				_view.Animate(_view.BigIconAnimation, false);
				_view.Animate(_view.SmallIconAnimation, false);
				_view.Animate(_view.SecondIconAnimation, false);
				_view.Animate(_view.BonusAnimation, false);
				_view.Animate(_view.TextAnimation, false);
			});
		}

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
