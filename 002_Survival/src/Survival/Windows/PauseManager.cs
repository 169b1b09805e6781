/*
 * Runs the in-game pause window. Show copies the saved GameSettings values into the view's
 * controls: music, sound, the FPS display and graphics quality. It also sets a debug-build layout.
 * Listen wires each button, toggle and slider to a handler. Most handlers write one value back
 * into the shared GameSettings object and call Save at once, so each change persists without a
 * confirm step. Graphics quality is the exception: the slider only stages it, and it is applied
 * through the apply button. Leaving for the main menu goes through a yes/no popup and then an
 * interstitial, and the scene load runs from the ad manager's splash-end event.
 */
using System;
using Acme.Analytics;
using Acme.Gui.Abstractions;
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Acme.Localization.Interfaces;
using Adrvertise;
using DefaultNamespace;
using DG.Tweening;
using Setting.Models;
using Statistics.Signals;
using Things.Models;
using Survival.Views.UIView;
using Survival.Windows;
using Survival.Signals;
using UnityEngine;
using UnityEngine.UI;
using Acme.Gui.Interfaces;
using Advertising;
using Construct.Replace.Signals;
using LoadLevelManager.Signals;
using MainScreen.Premium;
using Other;
using Setting;
using Survival.Views;
using Zenject;
using Unity.Services.Authentication;

namespace Survival.Windows
{
	public class PauseManager : AbstractWindowManager
	{
		/// <summary>
		/// Static flag read by Show: when true, the close button is hidden.
		/// </summary>
		public static bool IsMainMenuExit;
		private readonly UIPauseView _view;
		private readonly OnBack _onBack;
		private readonly PauseSettings _onPauseSettings;
		private readonly GameSettings _settings;
		private readonly Transitions _transitions;

		private readonly AnalyticsManager _analytics;
		private readonly SocialButtonSettings _socialSettings;
		private readonly ILocalizationLanguage _language;
		private readonly AdvertiseManager _advertiseManager;
		private readonly Loading _loading;
		private readonly LocalizationManager _localization;
		private readonly AdvertiseSplash _splash;
		private readonly ReplaceSignals _replaceSignals;
		private Tween _bannerWait;

		/// <summary>
		/// Slider position last staged by ChangeGraphic, stored as the int index of
		/// GameSettings.GraphicType.
		/// </summary>
		private int _newGraphicsSettings;

		/// <summary>
		/// Zenject constructor injection: dependencies are only stored here, and handlers are
		/// attached later by Listen.
		/// </summary>
		[Inject]
		public PauseManager(UIPauseView view, OnBack onBack, PauseSettings onPauseSettings, GameSettings settings, Transitions transitions, 
			AnalyticsManager analytics, SocialButtonSettings socialSettings, ILocalizationLanguage language, AdvertiseManager advertiseManager,
			Loading loading, LocalizationManager localization, AdvertiseSplash splash, ReplaceSignals replaceSignals)
		{
			_view = view;
			_onBack = onBack;
			_onPauseSettings = onPauseSettings;
			_settings = settings;
			_transitions = transitions;
			_analytics = analytics;
			_socialSettings = socialSettings;
			_language = language;
			_advertiseManager = advertiseManager;
			_loading = loading;
			_localization = localization;
			_splash = splash;
			_replaceSignals = replaceSignals;
		}

		public override void Show()
		{
			_view.BackMenuDescription.gameObject.SetActive(false);
			
			_view.MainMenu.SetActive(false);
			_view.Restart.SetActive(false);
			_view.Close.SetActive(!IsMainMenuExit);
			
			// In Unity UI, assigning isOn raises onValueChanged when the value differs. If Listen
			// already ran, this writes the same value back through the handler, which saves it.
			_view.Music.isOn = _settings.Music;
			_view.Sound.isOn = _settings.Sound;
			
			_view.Fps.gameObject.SetActive(false);
			
			// The Delimiter child of the FPS toggle follows the FPS setting. It is switched on
			// first and then set from the setting once isOn has been assigned.
			var light = _view.Fps.transform.Find("Delimiter");

			light.gameObject.SetActive(true);
			_view.Fps.isOn = _settings.Fps;
			
			light.gameObject.SetActive(_settings.Fps);

			// The enum's underlying integer becomes the slider value, so each slider step maps to
			// one GraphicType.
			_view.GraphicsType.value = (float)_settings.GraphicsQuality;
			
			// The apply button starts visible unless the saved quality is Medium. ChangeGraphic
			// later recomputes it from whether the slider differs from the saved quality.
			_view.ApplyButton.SetActive(_settings.GraphicsQuality != GameSettings.GraphicType.Medium);
			// Music and sound accept input in the editor or in non-debug builds. In a debug player
			// build they show their state but cannot be changed.
			_view.Music.enabled = Application.isEditor || !Buildtype.IsDebug();
			_view.Sound.enabled = Application.isEditor || !Buildtype.IsDebug();
			// Debug builds use a panel height of 620 instead of 554 and also show the
			// copy-player-id button.
			_view.SizeDelta.y = Buildtype.IsDebug() ? 620 : 554;
			_view.CopyPlayerId.gameObject.SetActive(Buildtype.IsDebug());

			// base.Show runs only after every control has been filled, so the window opens with
			// current values.
			base.Show();
			
			SetVersionName();
			

			// The callback writes the value it receives, formatted by ToTextK, into the reward
			// label.
			_advertiseManager.ShowReward(400, x => _view.RewardText.text = x.ToTextK());
		}

		/// <summary>
		/// The label reads the localized version prefix, a space, then Application.version.
		/// </summary>
		private void SetVersionName()
		{
			var versionString = _localization.GetString("MS_Version");
			var versionName = Application.version;
			_view.Version.text = string.Format($"{versionString} {versionName}");
		}

		public override void Listen()
		{
			_view.MainMenuButton.onClick.AddListener(OnMainMenu);
			_view.GoMainMenuButton.onClick.AddListener(OnGoMainMenu);
			_view.RestoreP.onClick.AddListener(OnRestoreP);
			_view.RestartButton.onClick.AddListener(OnNewGame);
			_view.CloseButton.onClick.AddListener(OnClose);

			// Each social lambda reads its URL from the settings object at click time, not when
			// Listen runs.
			_view.InstagramButton.onClick.AddListener(() => OnSocial(_socialSettings.InstagramUrl));
			_view.TwitterButton.onClick.AddListener(() => OnSocial(_socialSettings.TwitterUrl));
			_view.FacebookButton.onClick.AddListener(() => OnSocial(_socialSettings.FacebookUrl));
			_view.VKButton.onClick.AddListener(() => OnSocial(_socialSettings.VkUrl));
			_view.YouTubeButton.onClick.AddListener(() => OnSocial(_socialSettings.YouTubeUrl));

			// Toggle handlers ignore the passed bool and read isOn from the view instead.
			_view.Fps.onValueChanged.AddListener(_ => OnFps());
			_view.Music.onValueChanged.AddListener(_ => OnMusic());
			_view.Sound.onValueChanged.AddListener(_ => OnSound());
			// The arrows pass -1 or 1. OnLanguage treats any negative value as previous and
			// anything else as next.
			_view.LeftButton.onClick.AddListener(() => OnLanguage(-1));
			_view.RightButton.onClick.AddListener(() => OnLanguage(1));
			_view.Sensitivity.onValueChanged.AddListener(OnSensitivity);
			_view.GraphicsType.onValueChanged.AddListener(OnGraphics);
			_view.ApplyButton.GetComponent<Button>().onClick.AddListener(ChangeQualityIfNeed);
			_view.RateUs.onClick.AddListener(OnRateUs);
			_view.CopyPlayerId.onClick.AddListener(OnCopy);
		}

		/// <summary>
		/// Asks for confirmation first. Only the Yes callback subscribes the scene load and
		/// requests the interstitial.
		/// </summary>
		private void OnMainMenu()
		{
			void OnYesMainMenu()
			{
				// The load is tied to the splash-end event rather than run directly, and Unlisten
				// runs just before it.
				_advertiseManager.OnSplashEnd += () =>
				{
					Unlisten();
					_loading.LoadScene("Scene");
				};

				// Editor runs request the interstitial under a test placement name, while player
				// builds use the real one.
				if (!Application.isEditor)
				{
					_advertiseManager.ShowInterstitialWithTimout("MainMenuExit", 1f);
				}
				else
				{
					_advertiseManager.ShowInterstitialWithTimout("Test_MainMenuExit", 1f);
				}
			}
			
			_transitions.YesNo.Open(new YesNoPopupManager.Data
			{
				Title = _localization["TM_MainMenu"],
				Description = _localization["TM_LosingMessage"],
				OnYes = OnYesMainMenu
			});
		}

		/// <summary>
		/// When an ad is ready, or in the editor, this goes straight to OnMainMenu and its single
		/// confirmation. Otherwise a first popup's Yes opens OnMainMenu, so the player confirms
		/// twice with the same text.
		/// </summary>
		private void OnGoMainMenu()
		{
			// если есть реклама, наград. видео, интерстишел возвращаем в главное меню за них
			if (Application.isEditor || _advertiseManager.HaveRewardVideo() || _advertiseManager.IsReadyInterstitial())
			{
				OnMainMenu();
			}
			// иначе стандартный переход
			else
			{
				_transitions.YesNo.Open(new YesNoPopupManager.Data
				{
					Title = _localization["TM_MainMenu"],
					Description = _localization["TM_LosingMessage"],
					OnYes = OnMainMenu
				});
			}
		}

		/// <summary>
		/// Sends an app event flagged as a link; what opens is decided by the AppEvent handler.
		/// </summary>
		private void OnRateUs()
		{
			_replaceSignals.AppEvent.Execute(new AppEvents{IsLink = true});
		}

		private void OnSocial(string id)
		{
			Application.OpenURL($"{id}");
		}

		/// <summary>
		/// Hides both sub-panels and requests the weapon menu before handing the caller's callback
		/// to the base Hide.
		/// </summary>
		public override void Hide(Action onComplete)
		{
			_view.MainMenu.SetActive(false);
			_view.Restart.SetActive(false);
			
			_replaceSignals.ChangeMenu.Execute(new MenuEvents()
			{
				Menu = MenuEvents.MenuType.WeaponMenu,
			});
			
			base.Hide(onComplete);
		}
		
		private void OnRestoreP()
		{
			void Restore()
			{
			}

			_transitions.YesNo.Open(new YesNoPopupManager.Data
			{
				Title = _localization["TE_RestorePMessage"],
				Description = "",
				OnYes = Restore
			});
		}

		/// <summary>
		/// Keeps the Delimiter child in step with the toggle, as Show does, then persists.
		/// </summary>
		private void OnFps()
		{
			_settings.Fps = _view.Fps.isOn;
			_view.Fps.transform.Find("Delimiter").gameObject.SetActive(_settings.Fps);

			_settings.Save();
		}

		private void OnMusic()
		{
			_settings.Music = _view.Music.isOn;
			
			_settings.Save();
		}

		private void OnSound()
		{
			_settings.Sound = _view.Sound.isOn;

			_settings.Save();
		}
		
		private void OnClose()
		{
			_onBack.Execute();
		}
		
		/// <summary>
		/// Apply-button handler. It returns when the slider already matches the saved quality.
		/// Otherwise it stores the new quality and applies it through QualitySettings with
		/// expensive changes allowed (the true argument), then saves.
		/// </summary>
		private void ChangeQualityIfNeed()
		{
			if (_settings.GraphicsQuality == (GameSettings.GraphicType)_view.GraphicsType.value)
				return;
			
			_settings.GraphicsQuality = (GameSettings.GraphicType)_view.GraphicsType.value;
			QualitySettings.SetQualityLevel((int)_settings.GraphicsQuality, true);
						
			_settings.Save();
		}
		
		/// <summary>
		/// Runs on each slider move. The label key is built from the index, so index 2 reads
		/// TE_GRAPHIC2. The apply button shows only while the slider differs from the saved
		/// quality.
		/// </summary>
		private void ChangeGraphic()
		{
			_newGraphicsSettings = (int) _view.GraphicsType.value;
			
			var controlState = _newGraphicsSettings != (int)_settings.GraphicsQuality;

			_view.GraphicsTypeText.text = _localization.GetString($"TE_GRAPHIC{_newGraphicsSettings}");
			
			_view.ApplyButton.SetActive(controlState);
		}
		
		private void OnNewGame()
		{
			_transitions.NewGame.Open();
		}
		
		private void OnLanguage(int direction)
		{
			if (direction < 0)
				_settings.PrevLanguage();
			else
				_settings.NextLanguage();

			_settings.Save();
		}
		
		/// <summary>
		/// Broadcasts the whole settings object on the pause-settings signal so listeners see the
		/// new sensitivity, then saves.
		/// </summary>
		private void OnSensitivity(float value)
		{
			_settings.Sensitivity = value;
			
			_onPauseSettings.Execute(_settings);
			
			_settings.Save();
		}
		
		/// <summary>
		/// GraphicsQuality is not changed here; it is written only when the apply button runs
		/// ChangeQualityIfNeed.
		/// </summary>
		private void OnGraphics(float value)
		{
			ChangeGraphic();
			_settings.Save();
		}
		
		/// <summary>
		/// Copies the Unity Authentication player id to the system clipboard. Its button is visible
		/// only in debug builds.
		/// </summary>
		private void OnCopy()
		{
			GUIUtility.systemCopyBuffer = AuthenticationService.Instance.PlayerId;
		}

		#region Transitions

		/// <summary>
		/// Signals that open other windows: the new-game window, the alert, and the yes/no popup
		/// with its data.
		/// </summary>
		public class Transitions
		{
			public readonly OpenSignal<AlertAttentionPopupManager, string> Alert;
			public readonly OpenSignal<NewGameManager> NewGame;
			public readonly OpenSignal<YesNoPopupManager, YesNoPopupManager.Data> YesNo;
		}

		#endregion
	}
}
