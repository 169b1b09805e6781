/*
 * Drives a multi-panel premium offer window and a game-mode panel. Callers size the indicator with
 * SetIndicators and fill the first panel and condition texts through ShowData. They then step with
 * ChangePanelStart, which advances a wrapping index, reloads the panel and texts, shows the close
 * button only on the last panel and passes the new index to a callback. ModePanel gives listeners
 * a CanvasGroup, added to its object on demand, and two ready-made launch and cancel events. The
 * window managers hold their views and their localization, subscription and analytics services as
 * readonly fields whose types match the prefab classes declared here.
 */
using System;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Abstractions;
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Acme.Market;
using Adrvertise;
using DG.Tweening;
using Installers;
using LoadLevelManager.Signals;
using MainScreen.Premium;
using Other;
using Spreadsheets.Stepables;
using Survival.Controllers;
using Survival.Map;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using UnityEngine;
using UnityEngine.UI;

namespace MainScreen
{
	public class MainScreenWindowManager2 : AbstractWindowManager
	{
		private const string PLAY_STARTED_KEY = "play.started";

		private readonly MainScreenWindow2 _view;

		private readonly SidePanelManager _sidePanel;

		private readonly Loading _loading;

		private readonly IDataService _dataService;

		private readonly LocalizationManager _localization;

		private readonly AnalyticsRaft _analytics;

		private readonly OnGetPremium _onGetPremium;

		private readonly UnloadLevel _unloadLevel;

		private readonly WindowsController _windows;

		private readonly PlayerManager _playerManager;

		private bool _isInterstitialShowed;

		private bool _isWindowsShowed;

		public override void Show()
		{
		}

		public override void Listen()
		{
		}

		private void ShowAnimation()
		{
		}

		private void SetIcons()
		{
		}

		private void ShowWindows()
		{
		}

		private void ShowPrivacy()
		{
		}

		private void ShowProWindow()
		{
		}

		private void OnSandbox()
		{
		}

		private void OnPlay()
		{
		}

		private bool DoPlayerDie()
		{
			return false;
		}

		private void LoadGameLevel()
		{
		}

		private void LoadGameOver()
		{
		}

		public override void Unlisten()
		{
		}

		private void OnGetPremium(bool state)
		{
		}

		private void OnUnloadLevel()
		{
		}

		private bool IsSandboxActivate()
		{
			return false;
		}
	}

	public class ModePanel : UIButtonForMainScreenPanel
	{
		[SerializeField]
		private Image _bg;

		[SerializeField]
		private Text _name;

		[SerializeField]
		private CanvasGroup _extra;

		[SerializeField]
		private bool _isLeft;

		private static float Frames(int frames)
		{
			return 0f;
		}

		public void PlayAnimation()
		{
		}

		/// <summary>
		/// The panel's fade, and what it tells when the game launches from it or the launch is cancelled.
		/// </summary>
		public CanvasGroup CanvasGroup => GetComponent<CanvasGroup>() ?? gameObject.AddComponent<CanvasGroup>();
		/// <summary>
		/// Initialized inline, so AddListener and Invoke work without a null check; onCancel below
		/// is set up the same way.
		/// </summary>
		public UnityEngine.Events.UnityEvent onLaunch = new UnityEngine.Events.UnityEvent();
		public UnityEngine.Events.UnityEvent onCancel = new UnityEngine.Events.UnityEvent();
	}

	public class PremiumForShopManager : AbstractWindowManager, IPopUp
	{
		/// <summary>
		/// Static, so one value is shared by every instance, and the static OnEula and OnPrivacy
		/// handlers can reach it without an instance.
		/// </summary>
		private static string _eulaUrl;

		private static string _privacyUrl;

		private readonly PremiumWindowForShop _view;

		private readonly LocalizationManager _localization;

		private readonly SubscriptionManager _subscriptionManager;

		private readonly OnBack _onBack;

		private readonly AnalyticsRaft _analytics;

		private readonly Transitions _transitions;

		private float _isCounter;

		private int _lastClickedSubscription;

		public override void Show()
		{
		}

		public override void Listen()
		{
		}

		private void OnBuy(int index)
		{
		}

		private SubscriptionManager.SubscriptionPeriod GetPeriod(int index)
		{
			return default(SubscriptionManager.SubscriptionPeriod);
		}

		private void OnPremiumBuySuccess(Subscription subscription, Response response)
		{
		}

		private void OnCloseWindow()
		{
		}

		private void OnClose()
		{
		}

		private static void OnLink(string url)
		{
		}

		public static void OnEula()
		{
		}

		public static void OnPrivacy()
		{
		}

		/// <summary>
		/// Holds a signal that opens an alert popup with a string argument. The field is readonly,
		/// so it can be assigned only in an initializer or a constructor of this class.
		/// </summary>
		public class Transitions
		{
			public readonly OpenSignal<AlertAttentionPopupManager, string> Alert;
		}
	}

	public class PremiumManager : AbstractWindowManager, IStepable
	{
		private const float CLOSE_BUTTON_DELAY = 3f;

		private readonly PremiumWindow _view;

		private readonly LocalizationManager _localization;

		private readonly SubscriptionManager _subscriptionManager;

		private readonly IDataService _dataService;

		private readonly OnBack _onBack;

		private readonly AnalyticsRaft _analytics;

		private readonly Transitions _transitions;

		private float _isCounter;

		public override void Show()
		{
		}

		public override void Listen()
		{
		}

		private void OnRestore()
		{
		}

		private void OnBuy()
		{
		}

		private void OnPremiumBuySuccess(Subscription subscription, Response response)
		{
		}

		private void OnCloseClick()
		{
		}

		private void OnClose()
		{
		}

		public bool IsPaused
		{
			get
			{
				return false;
			}
		}

		public void Step()
		{
		}

		/// <summary>
		/// Same shape as the shop manager's Transitions: one readonly alert signal taking a string.
		/// </summary>
		public class Transitions
		{
			public readonly OpenSignal<AlertAttentionPopupManager, string> Alert;
		}
	}

	public class PremiumWindow : SlidingWindowPrefab
	{
		[SerializeField]
		private UISimpleButton _closeButton;

		[SerializeField]
		private UISimpleButton _buyButton;

		[SerializeField]
		private UISimpleButton _restoreButton;

		[SerializeField]
		private Text _bottomText;

		[SerializeField]
		private Text _subscribtionText;

		[SerializeField]
		private UISimpleButton _eula;

		[SerializeField]
		private UISimpleButton _privacy;

		/// <summary>
		/// Virtual, so a derived window can wire the callbacks differently. The parameters come in
		/// the order close, buy, restore, eula, privacy.
		/// </summary>
		public virtual void Listen(Action onClose, Action onBuy, Action onRestore, Action onEula, Action onPrivacy)
		{
		}

		public override void Unlisten()
		{
		}

		public override void Show(Action listen)
		{
		}

		public void SetTexts(string bottomText, string subscribeText)
		{
		}

		public void ShowCloseButton(bool show)
		{
		}
	}

	public class PremiumWindowForShop : SlidingWindowPrefab
	{
		[SerializeField]
		private UISimpleButton _closeButton;

		[SerializeField]
		private UISimpleButton[] _buyButtons;

		[SerializeField]
		private Text _bottomText;

		[SerializeField]
		private Text _cost2Text;

		[SerializeField]
		private Text _cost3Text;

		[SerializeField]
		private UISimpleButton _eula;

		[SerializeField]
		private UISimpleButton _privacy;

		public virtual void Listen(Action onClose, Action<int> onBuy, Action onEula, Action onPrivacy)
		{
		}

		public override void Unlisten()
		{
		}

		public void SetCostTexts(string txt1, string txt2, string txt3)
		{
		}
	}
}

namespace MainScreen.Premium
{
	public class PremiumWindowNew : AbstractWindowPrefab
	{
		[SerializeField]
		private PremiumWindowPanel _panel;

		[SerializeField]
		private UISimpleButton _close;

		[SerializeField]
		private UISimpleButton _restore;

		[SerializeField]
		private Text _conditionsText1;

		[SerializeField]
		private Text _conditionsText2;

		[SerializeField]
		private GameObject _privacyTextBlock;

		[SerializeField]
		private UISimpleButton _eula;

		[SerializeField]
		private UISimpleButton _privacy;

		public void SetPanel(PremiumWindowPanelData data)
		{
			// Forwards the data's fields positionally in the order Set expects: header, text,
			// right image, left image, button name, text interval. _panel must be assigned in the
			// inspector, or this call throws.
			_panel.Set(data.Header, data.Text, data.RightImage, data.LeftImage, data.ButtonName, data.TextInterval);
		}

		public void SetWindow(string text1, string text2)
		{
			_conditionsText1.text = text1;
			_conditionsText2.text = text2;
		}

		public void ShowCloseButton(bool cond)
		{
			_close.gameObject.SetActive(cond);
		}

		public void Listen(Action onNext, Action onClose, Action onRestore, Action onEula, Action onPrivacy)
		{
		}

		public override void Unlisten()
		{
		}

		[SerializeField]
		private UISimpleButton _next;

		/// <summary>
		/// _indicators is the panel count stored by SetIndicators. _indicator is the index of the
		/// panel on screen, reset to 0 by both SetIndicators and ShowData and advanced by
		/// ChangePanelStart.
		/// </summary>
		private int _indicators;

		private int _indicator;

		/// <summary>
		/// The window's buttons: close, restore, the panel's purchase and the next panel.
		/// </summary>
		public new UISimpleButton Close => _close;

		public UISimpleButton Restore => _restore;

		/// <summary>
		/// Returns the panel's own button, so it follows whatever _panel exposes rather than a
		/// field on this window.
		/// </summary>
		public UISimpleButton Buy => _panel.Button;

		public UISimpleButton Next => _next;

		/// <summary>
		/// True while the window moves from one panel to the next.
		/// </summary>
		public bool IsTransition { get; private set; }

		/// <summary>
		/// One indicator a panel; the first is lit.
		/// </summary>
		public void SetIndicators(int count)
		{
			// No bounds check is made here. A count of zero or below makes ChangePanelStart count
			// up without wrapping.
			_indicators = count;
			_indicator = 0;
		}

		/// <summary>
		/// Shows the first panel and the window's texts.
		/// </summary>
		public void ShowData(PremiumWindowPanelData panel, PremiumWindowData window)
		{
			// Resets the index but leaves _indicators and the close button as they were, so the
			// caller must set close-button visibility separately.
			_indicator = 0;
			SetPanel(panel);
			SetWindow(window.Text1, window.Text2);
		}

		/// <summary>
		/// Moves to the next panel (the last one shows the close button), then tells onShown the panel's index.
		/// </summary>
		public void ChangePanelStart(PremiumWindowPanelData panel, PremiumWindowData window, bool isLast, Action<int> onShown)
		{
			IsTransition = true;
			// Wraps at the panel count: with 3 panels the index goes 0, 1, 2, 0. When _indicators
			// is 0 or negative, the modulo is skipped, which avoids a division by zero, and the
			// index simply keeps growing.
			_indicator = _indicators > 0 ? (_indicator + 1) % _indicators : _indicator + 1;
			SetPanel(panel);
			SetWindow(window.Text1, window.Text2);
			// Shows the close button on the last panel. Passing false for any earlier panel
			// deactivates it again, so it is visible only there.
			ShowCloseButton(isLast);
			IsTransition = false;
			// Runs after IsTransition is cleared, so the callback sees the window settled. A null
			// onShown throws NullReferenceException here, after the panel has already changed.
			onShown(_indicator);
		}
	}
}
