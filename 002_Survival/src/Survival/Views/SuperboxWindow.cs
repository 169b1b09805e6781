/*
 * A sliding window for a superbox chest. Listen wires callbacks to two close buttons and to the
 * open, go, free, dublon and lockpick buttons, and Unlisten clears the same seven. ShowOpenButton
 * switches between an enabled open button and a timer button with countdown text, hiding the other
 * action buttons in both cases. Refresh fills result slots from shop items. Public buttons, panels
 * and the nested ShopPrompt and WindowTransition types are exposed so a manager can drive the
 * window.
 */
using System;
using Acme.Gui.Abstractions;
using Acme.Localization.Controllers;
using DefaultNamespace.ModernShop;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using TMPro;
using ToJ;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Views
{
	public class SuperboxWindow : SlidingWindowPrefab
	{
		/// <summary>
		/// _closeButton must hold at least two entries, because indexes 0 and 1 both receive
		/// onClose.
		/// </summary>
		public void Listen(Action onClose, Action onOpen, Action onGo, Action onFree, Action onDublon, Action onLockpick)
		{
			this._closeButton[0].Listen(onClose);
			this._closeButton[1].Listen(onClose);
			this._openButton.Listen(onOpen);
			this._goButton.Listen(onGo);
			this._freeButton.Listen(onFree);
			this._dublonButton.Listen(onDublon);
			this._lockpickButton.Listen(onLockpick);
		}

		/// <summary>
		/// With show true, the open and timer buttons are made interactable and only the open
		/// button stays visible. With show false, the open button is disabled and only the timer
		/// button shows, carrying the timer string.
		/// </summary>
		public void ShowOpenButton(Survival.Windows.SuperboxManagerBase.TypeSuperbox type, bool show, string timer)
		{
			if (show)
			{
				if (!this._timerButton.interactable)
				{
					this._timerButton.interactable = true;
				}
				if (!this._openButton.interactable)
				{
					this._openButton.interactable = true;
				}
				this._openButton.gameObject.SetActive(true);
				this._timerButton.gameObject.SetActive(false);
				this._goButton.gameObject.SetActive(false);
				this._freeButton.gameObject.SetActive(false);
				this._dublonButton.gameObject.SetActive(false);
				this._lockpickButton.gameObject.SetActive(false);
				return;
			}
			this._openButton.interactable = false;
			// _timerText is assigned in the inspector; when it is not, the timer text is skipped.
			if (this._timerText != null)
			{
				this._timerText.text = timer;
			}
			this._openButton.gameObject.SetActive(false);
			this._timerButton.gameObject.SetActive(true);
			this._goButton.gameObject.SetActive(false);
			this._freeButton.gameObject.SetActive(false);
			this._dublonButton.gameObject.SetActive(false);
			this._lockpickButton.gameObject.SetActive(false);
		}

		public override void Unlisten()
		{
			this._closeButton[0].RemoveAll();
			this._closeButton[1].RemoveAll();
			this._openButton.RemoveAll();
			this._goButton.RemoveAll();
			this._freeButton.RemoveAll();
			this._dublonButton.RemoveAll();
			this._lockpickButton.RemoveAll();
		}

		/// <summary>
		/// Items beyond the slot count are skipped, and slots beyond the item count keep their
		/// previous content. For example, 5 items and 3 slots fill slots 0 to 2 only. An entry with
		/// a null Item passes a null uid to its slot.
		/// </summary>
		public void Refresh(ModernShopView.Thing[] items)
		{
			for (int i = 0; i < items.Length; i++)
			{
				if (i < this._slots.Length)
				{
					this._slots[i].Init(items[i].Item?.Uid, items[i].Quantity);
				}
			}
		}

		public void SetWindowByType(Survival.Windows.SuperboxManagerBase.TypeSuperbox type)
		{
		}

		public SuperboxWindow()
		{
		}

		[SerializeField]
		private UIUpgradableResultSlot[] _slots;

		[SerializeField]
		private UISimpleButton[] _closeButton;

		[SerializeField]
		private UISimpleButton _openButton;

		[SerializeField]
		private UISimpleButton _timerButton;

		[SerializeField]
		private UISimpleButton _goButton;

		[SerializeField]
		private UISimpleButton _freeButton;

		[SerializeField]
		private UISimpleButton _dublonButton;

		[SerializeField]
		private UISimpleButton _lockpickButton;

		[SerializeField]
		private Image _icon;

		[SerializeField]
		private Text _timerText;

		[Inject]
		private LocalizationManager _localization;

		/// <summary>
		/// The manager's controls: the video ("up"), close, open, lockpick shop and rating buttons, the daily
		/// and lockpick panels, the daily timer's text and the prompt that leads to the shop.
		/// </summary>
		public Button BtnUp, BtnClose, BtnOpen, BtnOpenShop, btnRating;

		public RectTransform DailyRoot, OpenLockpickRoot;

		public Text DailyInfo;

		public ShopPrompt ToShop;

		/// <summary>
		/// Select moves the prompt to the end of its parent's children so it draws above its
		/// siblings. Show activates it.
		/// </summary>
		public class ShopPrompt : MonoBehaviour
		{
			public void Select() => transform.SetAsLastSibling();

			public void Show() => gameObject.SetActive(true);
		}

		/// <summary>
		/// The view's transition (the hidden one, the only one asked for): hides the view, then calls back.
		/// </summary>
		public WindowTransition GetTransition(Transition transition) => new WindowTransition(this);

		public class WindowTransition
		{
			private readonly SuperboxWindow _view;

			public WindowTransition(SuperboxWindow view) => _view = view;

			public void Play(Action onComplete) => _view.Hide(onComplete);
		}
	}
}
