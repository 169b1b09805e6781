/*
 * A pause window for the game. Listen connects its buttons and sliders to the caller's callbacks
 * with a sound, and Unlisten removes them again, including the listeners on the public menu
 * buttons and toggles. Show uses the server config to choose which social buttons appear, and it
 * may move one of them into a new centred panel. Hide moves them back into the row that Awake
 * makes sure sits four levels down. SetSensitivity and ShowWaiting are held in a coroutine until
 * Listen has run, so calls made earlier still take effect.
 */
namespace Survival.Views.UIView
{
	using Acme;
	using UnityEngine;
	using System;
	using System.Collections;
	using Acme.Gui.Abstractions;
	using Survival.Game.Audio;
	using Survival.Game.CrazySdk;
	using Survival.Game.Facebook;
	using Survival.Game.Sdk;
	using Survival.Widgets.UI.Button;
	using UnityEngine.UI;

	public class UIPauseView : AbstractWindowPrefab
	{
		[SerializeField]
		private UISimpleButton _newGame;
		
		[SerializeField]
		private UISimpleButton _close;
		
		[SerializeField]
		private Slider _graphics;
		
		[SerializeField]
		private Slider _sensivity;

		[SerializeField]
		private UISimpleButton _languageFwd;

		[SerializeField]
		private UISimpleButton _languageBack;
		
		[SerializeField]
		private UIButton _fps30;
		
		[SerializeField]
		private UIButton _fps60;

		[SerializeField]
		private UIButton _musicOff;

		[SerializeField]
		private UIButton _musicOn;

		[SerializeField]
		private UIButton _soundOff;

		[SerializeField]
		private UIButton _soundOn;
		
		[SerializeField]
		private UISimpleButton _restorePurchases;
		
		[SerializeField]
		private UISimpleButton _mainMenuButton;
		
		[SerializeField]
		private GameObject _waiting;
		
		[SerializeField]
		private Text _versionName;
		
		[Header("Social")]
		[SerializeField]
		private UISimpleButton _facebookButton;
		
		[SerializeField]
		private UISimpleButton _vkButton;
		
		[SerializeField]
		private UISimpleButton _instagramButton;

		[SerializeField]
		private UISimpleButton _discordButton;

		[Header("IdSel")]
		[SerializeField]
		Text _userId;

		[SerializeField]
		private UISimpleButton _copy;

		private Action<float> _onSensivity;
		
		/// <summary>
		/// Both buttons of each pair share one callback, so the callback, not the button, decides
		/// the new state. The language buttons pass +1 and -1, and each social button passes its
		/// network name.
		/// </summary>
		public void Listen(Action onClose, Action<float> onGraphics, Action<float> onSensivity, Action<int> onLanguage, Action onMusic, Action onSound, Action onFps, Action onRestore, Action onNewGame, Action<string> onSocial, Action onCopy, Action onRateUs, Action onMainMenu)
		{
			_close.Listen(CommonAudio.PlayClose, onClose);
			_graphics.AddListenerOnValueChanged(onGraphics);
			_sensivity.AddListenerOnValueChanged(onSensivity);
			// Kept only as a flag: while it is null, PauseWaiting holds back SetSensitivity and
			// ShowWaiting.
			_onSensivity = onSensivity;
			_languageFwd.Listen(CommonAudio.PlayClick, delegate { onLanguage?.Invoke(1); });
			_languageBack.Listen(CommonAudio.PlayClick, delegate { onLanguage?.Invoke(-1); });
			_fps30.Listen(CommonAudio.PlayFps, onFps);
			_fps60.Listen(CommonAudio.PlayFps, onFps);
			_musicOff.Listen(CommonAudio.PlayMusic, onMusic);
			_musicOn.Listen(CommonAudio.PlayMusic, onMusic);
			_soundOff.Listen(CommonAudio.PlaySound, onSound);
			_soundOn.Listen(CommonAudio.PlaySound, onSound);
			_restorePurchases.Listen(new Action(delegate
			{
				return;
			}));
			_newGame.Listen(CommonAudio.PlayClick, onNewGame);
			_facebookButton.Listen(CommonAudio.PlayClick, delegate { onSocial?.Invoke("facebook"); });
			_vkButton.Listen(CommonAudio.PlayClick, delegate { onSocial?.Invoke("vk"); });
			_instagramButton.Listen(CommonAudio.PlayClick, delegate { onSocial?.Invoke("instagram"); });
			_discordButton.Listen(CommonAudio.PlayClick, delegate { onSocial?.Invoke("discord"); });
			_copy.Listen(onCopy);
			_mainMenuButton.Listen(CommonAudio.PlayClick, onMainMenu);
		}
		
		public void SetId(string id)
		{
			_userId.text = id;
		}

		public void SetVisibleVkontakteButton(bool visible)
		{
			_vkButton.gameObject.SetActive(visible);
		}
		
		/// <summary>
		/// Each pair shows opposite states: SetFps(true) turns the 30 FPS button on and the 60 FPS
		/// button off. SetMusic and SetSound mirror the flag the same way.
		/// </summary>
		public void SetFps(bool on)
		{
			_fps30.Set(on);
			_fps60.Set(!on);
		}
		
		public void SetMusic(bool on)
		{
			_musicOff.Set(!on);
			_musicOn.Set(on);
		}
		
		public void SetSound(bool on)
		{
			_soundOff.Set(!on);
			_soundOn.Set(on);
		}
		
		/// <summary>
		/// Facebook shows only when CrazyManager.IsCrazyExists is false, consent is given and the
		/// config flag is set; Discord and Instagram follow their own flags. If Facebook is
		/// visible, pauseSocialParent is its row; otherwise it is whatever ShowUIElemenAtMiddle
		/// returns, and visible Discord and Instagram buttons are moved there.
		/// </summary>
		public override void Show(Action listen)
		{
			RectTransform pauseSocialParent = null;
			ExternalConstants config = SdkController.Instance.ServerConfig;
			_facebookButton.gameObject.SetActive(!CrazyManager.IsCrazyExists && FBManager.ConsentStatus() && config.ShowFacebookPause);
			_discordButton.gameObject.SetActive(config.ShowDiscordPause);
			_instagramButton.gameObject.SetActive(config.ShowInstagramPause);
			if (_facebookButton.gameObject.activeSelf)
			{
				pauseSocialParent = _facebookButton.transform.parent.GetComponent<RectTransform>();
			}
			RectTransform pause_social = (RectTransform)_facebookButton.transform.parent;
			var resultPaarent = ShowUIElemenAtMiddle(pause_social, pause_social.childCount);
			if (pauseSocialParent == null)
			{
				pauseSocialParent = resultPaarent;
			}
			// Discord's y is saved before it is reparented and written back afterwards, so the
			// move keeps its vertical position.
			float posY = _discordButton.transform.localPosition.y;
			if (resultPaarent!= null && _discordButton.gameObject.activeSelf) _discordButton.transform.SetParent(pauseSocialParent);
			if (_instagramButton.gameObject.activeSelf) _instagramButton.transform.SetParent(pauseSocialParent);
			if (_discordButton.gameObject.activeSelf)
			{
				var pos = _discordButton.transform.localPosition;
				_discordButton.transform.localPosition = new Vector3(pos.x, posY, pos.z);
			}
			base.Show(listen);
		}

		/// <summary>
		/// Counts the row's active children and draws index from Rand.GetValue(0,
		/// activeChilds*2+1); index2 mirrors that index against childCount. For example, with four
		/// children of which three are active, the draw is Rand.GetValue(0, 7), and index 0 gives
		/// index2 = 9. Only when index is 0 or equals index2 does it centre the row and build a
		/// content-sized "Middle_Panel" sibling with a horizontal layout, which it returns.
		/// Otherwise it returns null and leaves the layout alone.
		/// </summary>
		private RectTransform ShowUIElemenAtMiddle (RectTransform parentPanel, int childCount)
		{
			int activeChilds = 0;

			for (int i = 0; i < parentPanel.childCount; ++i)
			{
				if (parentPanel.GetChild(i).gameObject.activeInHierarchy)
				{
					activeChilds++;
				}
			}
			int index = Rand.GetValue(0, activeChilds*2+1);
			int index2 = childCount * 2 + 1 - index;

			if (index == 0 || index == index2)
			{
				parentPanel.gameObject.GetComponent<HorizontalLayoutGroup>().childAlignment = TextAnchor.MiddleCenter;
				parentPanel.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0, transform.position.y, 0);
				GameObject result = new GameObject("Middle_Panel");
				RectTransform result_t = result.AddComponent<RectTransform>();
				HorizontalLayoutGroup result_l = result.AddComponent<HorizontalLayoutGroup>();
				ContentSizeFitter result_s = result.AddComponent<ContentSizeFitter>();
				result_s.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
				result_s.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
				result_t.SetParent(parentPanel.parent);
				// With index 0 this test is false, so the Facebook button moves into the new panel
				// at 1.2 scale. Hide puts it back at 0.8 and shows the VK button it hides here.
				if (index >= 1 && index!=index2)
				{
					_discordButton.transform.SetParent(result_t);
					_discordButton.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
				}
				else
				{
					_facebookButton.transform.SetParent(result_t);
					_facebookButton.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
				}

				_vkButton.gameObject.SetActive(false);
				result_t.localScale = Vector3.one;
				result_t.anchorMin = new Vector2(0.5f, 0.5f);
				result_t.anchorMax = new Vector2(0.5f, 0.5f);
				// The panel is anchored at its parent's centre and placed at world x 0 and the
				// window's y, with 100 units between its children.
				result_t.transform.position = new Vector3(0, transform.position.y, 0);
				result_l.childAlignment = TextAnchor.MiddleCenter;
				result_l.spacing = 100;

				return result_t;
			}

			return null;
		}

		/// <summary>
		/// Undoes Show's layout only when the Facebook button's parent is centred. Discord and
		/// Facebook return at 0.8 scale to the row four first-children deep, and Instagram follows
		/// if it shared their panel. The row gets its left alignment and offset back, VK is shown,
		/// and the panel Facebook left is destroyed.
		/// </summary>
		public override void Hide(Action onComplete)
		{
			base.Hide(onComplete);
			Transform parent = _facebookButton.transform.parent;
			if (parent.GetComponent<HorizontalLayoutGroup>().childAlignment == TextAnchor.MiddleCenter)
			{
				_discordButton.transform.SetParent(transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0));
				_discordButton.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				_facebookButton.transform.SetParent(transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0));
				_facebookButton.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				var row = _facebookButton.transform.parent;
				if (_instagramButton.transform.parent == parent) _instagramButton.transform.SetParent(row);
				row.GetComponent<RectTransform>().localPosition = new Vector3(-15, 0, 0);
				row.GetComponent<HorizontalLayoutGroup>().childAlignment = TextAnchor.MiddleLeft;
				_vkButton.gameObject.SetActive(true);
				Destroy(parent.gameObject);
			}
		}

		/// <summary>
		/// Clearing _onSensivity makes later SetSensitivity and ShowWaiting calls wait for the next
		/// Listen.
		/// </summary>
		public override void Unlisten()
		{
			_close.Unlisten();
			_graphics.RemoveAllListeners();
			_sensivity.RemoveAllListeners();
			_onSensivity = null;
			_languageFwd.Unlisten();
			_languageBack.Unlisten();
			_fps30.Unlisten();
			_fps60.Unlisten();
			_musicOff.Unlisten();
			_musicOn.Unlisten();
			_soundOff.Unlisten();
			_soundOn.Unlisten();
			_restorePurchases.Unlisten();
			_newGame.Unlisten();
			_facebookButton.Unlisten();
			_vkButton.Unlisten();
			_instagramButton.Unlisten();
			_discordButton.Unlisten();
			_copy.Unlisten();
			_mainMenuButton.Unlisten();
			UnlistenMenu();
		}
		
		/// <summary>
		/// Maps a sensitivity value onto the slider's range, and the slider's maximum doubles as
		/// SensitivityMax. For example, with a slider from 0 to 10 and SensitivityMin 2, a value of
		/// 6 gives fraction (6-2)/(10-2) = 0.5 and slider value 5. Once SensitivityMax has been set
		/// after SensitivityMin, both ranges match and the value passes through unchanged.
		/// </summary>
		public void SetSensitivity(float value)
		{
			base.StartCoroutine(PauseWaiting(delegate
			{
				float sliderRange = _sensivity.maxValue - _sensivity.minValue;
				float fraction = (value - SensitivityMin) / (SensitivityMax - SensitivityMin);
				float sliderValue = fraction * sliderRange + _sensivity.minValue;
				_sensivity.value = sliderValue;
			}));
		}
		
		public float SensitivityMin { get; set; }
		
		public float SensitivityMax
		{
			get
			{
				return _sensivity.maxValue;
			}
			// Copies SensitivityMin to the slider's minimum, so set SensitivityMin first. Changing
			// it later does not reach the slider until SensitivityMax is set again.
			set
			{
				_sensivity.minValue = SensitivityMin;
				_sensivity.maxValue = value;
			}
		}
		
		/// <summary>
		/// value1 sets the graphics slider at once; value2 goes through SetSensitivity and so waits
		/// for Listen.
		/// </summary>
		public void SetVolume(float value1, float value2)
		{
			_graphics.value = value1;
			SetSensitivity(value2);
		}
		
		public void SetGraphics(float value)
		{
			_graphics.value = value;
		}
		
		public void SetVersionName(string name)
		{
			_versionName.text = name;
		}
		
		/// <summary>
		/// onShow runs before the indicator is toggled, and both wait for Listen.
		/// </summary>
		public void ShowWaiting(bool isShow, Action onShow = null)
		{
			base.StartCoroutine(PauseWaiting(delegate
			{
				onShow?.Invoke();
				_waiting.SetActive(isShow);
			}));
		}
		
		/// <summary>
		/// Waits until Listen sets _onSensivity, so these actions run once the window is listened.
		/// </summary>
		private IEnumerator PauseWaiting(Action onShow)
		{
			yield return new WaitUntil(() => _onSensivity != null);
			onShow?.Invoke();
			yield break;
		}

		[Header("Pause menu")]
		public Text BackMenuDescription;
		public GameObject MainMenu;
		public GameObject Restart;
		[SerializeField] private Button _apply;
		public Toggle Music;
		public Toggle Sound;
		public Toggle Fps;
		public Text RewardText;
		public Text GraphicsTypeText;
		public Button GoMainMenuButton;
		public Button TwitterButton;
		public Button YouTubeButton;
		public Button RateUs;

		/// <summary>
		/// The height the panel takes (taller in debug builds).
		/// </summary>
		public Vector2 SizeDelta;

		public GameObject Close => _close.gameObject;
		public GameObject ApplyButton => _apply.gameObject;
		public Slider GraphicsType => _graphics;
		public Slider Sensitivity => _sensivity;
		public Text Version => _versionName;
		public Button CloseButton => _close.Button;
		public Button MainMenuButton => _mainMenuButton.Button;
		public Button RestoreP => _restorePurchases.Button;
		public Button RestartButton => _newGame.Button;
		public Button CopyPlayerId => _copy.Button;
		public Button InstagramButton => _instagramButton.Button;
		public Button FacebookButton => _facebookButton.Button;
		public Button VKButton => _vkButton.Button;
		public Button LeftButton => _languageBack.Button;
		public Button RightButton => _languageFwd.Button;

		/// <summary>
		/// Takes off what the window put on the menu's buttons and toggles, as Unlisten does for the
		/// view's own buttons, so the next opening's close closes once.
		/// </summary>
		private void UnlistenMenu()
		{
			// RemoveAllListeners removes only listeners added from code, not those set in the
			// Inspector. Every entry here must be assigned, or the loop throws
			// NullReferenceException.
			foreach (var button in new[] { CloseButton, MainMenuButton, RestoreP, RestartButton, CopyPlayerId, InstagramButton,
				FacebookButton, VKButton, LeftButton, RightButton, GoMainMenuButton, TwitterButton, YouTubeButton, RateUs, _apply })
				button.onClick.RemoveAllListeners();
			foreach (var toggle in new[] { Music, Sound, Fps })
				toggle.onValueChanged.RemoveAllListeners();
		}

		/// <summary>
		/// The window's layout as Show and Hide find it: the social buttons in a row (a horizontal
		/// layout) four levels under the window, and the FPS toggle's "Delimiter" mark, the line
		/// shown while the FPS is on. A window made without them gets the plainest such layout.
		/// </summary>
		private void Awake()
		{
			// A Facebook button directly under the window means the nested row is missing.
			// SetSiblingIndex(0) makes each new level the first child, so four GetChild(0) calls
			// in Hide reach the innermost level, which takes the layout and the four social
			// buttons.
			if (_facebookButton.transform.parent == transform)
			{
				var row = transform;
				for (var i = 0; i < 4; i++)
				{
					var level = new GameObject("Social", typeof(RectTransform)).transform;
					level.SetParent(row, false);
					level.SetSiblingIndex(0);
					row = level;
				}
				row.gameObject.AddComponent<HorizontalLayoutGroup>().childAlignment = TextAnchor.MiddleLeft;
				foreach (var button in new[] { _facebookButton, _vkButton, _instagramButton, _discordButton })
					button.transform.SetParent(row, false);
			}
			if (Fps.transform.Find("Delimiter") == null)
				new GameObject("Delimiter").transform.SetParent(Fps.transform, false);
		}
	}
}
