/*
 * Runs a main-screen window with a play panel, a sandbox panel, a two-state sandbox button and an
 * optional side panel. Listen wires the panels and the inactive sandbox button to caller
 * callbacks, and Unlisten clears the panel callbacks. SetIcons, SetPlayButtonName and
 * EnableSandboxButton change visuals. ShowAnimation builds one DOTween sequence: it hides the side
 * panel, resets scales and alphas, pops both panels in, collapses them through a callback that
 * brings the side panel back, pulses the background with the sandbox button that matches
 * IsSandboxAvailable, then shrinks everything. Side-panel steps run only after SetSidePanel has
 * stored a non-null manager.
 */
using System;
using Acme.Gui.Abstractions;
using DG.Tweening;
using Survival.Map;
using UnityEngine;
using UnityEngine.UI;

namespace MainScreen
{
	public class MainScreenWindow2 : AbstractWindowPrefab
	{
		/// <summary>
		/// Doubles the time DisplayService reports for the given frame count, so Frames(3) lasts
		/// twice as long as three display frames.
		/// </summary>
		private static float Frames(int frames)
		{
			return DisplayService.DisplayFramesToTime(frames) * 2f;
		}

		/// <summary>
		/// The play-button sound is silenced while handlers are wired and set to 0.4 afterwards.
		/// Both mode panels run the same handler, so either one ends in onPlay.
		/// </summary>
		public void Listen(Action onPlay, Action onSandbox)
		{
			SoundController.SetConstantSoundForPlayButton(0f);
			this._sandboxPanel.Listen(delegate()
			{
				// Without a selected mode the click only logs an error, and neither map loading
				// nor onPlay happens.
				if (BlackMagicHelper.Current.SelectedMode == null)
				{
					DebugLogger.Error("BlackMagicHelper.Current.SelectedMode is null");
					return;
				}
				BlackMagicHelper.Current.SelectedMode.StartMapLoading();
				onPlay();
			});
			this._playPanel.Listen(delegate()
			{
				if (BlackMagicHelper.Current.SelectedMode == null)
				{
					DebugLogger.Error("BlackMagicHelper.Current.SelectedMode is null");
					return;
				}
				BlackMagicHelper.Current.SelectedMode.StartMapLoading();
				onPlay();
			});
			// This handler is added with AddListener, so each Listen call registers one more.
			// Unlisten leaves it in place.
			this._sandboxInactiveButton.GetComponent<Button>().onClick.AddListener(delegate()
			{
				// If SaveLoadController has no current mode, the click is ignored silently.
				if (SaveLoadController.currentMode == null)
				{
					return;
				}
				onSandbox();
			});
			SoundController.SetConstantSoundForPlayButton(0.4f);
		}

		public void SetIcons(Sprite playPanelIcon, Sprite sandboxPanelIcon)
		{
			this._sandboxPanelIcon.sprite = sandboxPanelIcon;
			this._playPanelIcon.sprite = playPanelIcon;
		}

		/// <summary>
		/// Only the panel callbacks are cleared; the inactive sandbox button keeps its handler.
		/// </summary>
		public override void Unlisten()
		{
			SoundController.SetConstantSoundForPlayButton(0f);
			this._sandboxPanel.Listen(null);
			this._playPanel.Listen(null);
		}

		/// <summary>
		/// Starts by making the side panel unavailable. SetUpdate(true) makes the sequence ignore
		/// Time.timeScale, so it also plays while the game is paused.
		/// </summary>
		public void ShowAnimation()
		{
			SoundController.SetConstantSoundForPlayButton(0f);
			base.transform.localScale = Vector3.one;
			this.BringSidePanel(false);
			Sequence sequence = DOTween.Sequence();
			sequence.SetUpdate(true);
			// PrependCallback puts this reset at the very start, so every run begins from
			// flattened, transparent panels and hidden sandbox buttons.
			sequence.PrependCallback(delegate()
			{
				this._blackScreen.color = Colors.Set(this._blackScreen.color, Colors.Alpha.HIGH);
				this._sandboxPanel.transform.localScale = new Vector3(0.35f, 0.1f, 0.35f);
				this._playPanel.transform.localScale = new Vector3(0.35f, 0.1f, 0.35f);
				this._sandboxPanel.CanvasGroup.alpha = 0f;
				this._playPanel.CanvasGroup.alpha = 0f;
				this._background.localScale = new Vector3(0.4f, 0.4f, 1f);
				this._sandboxInactiveButton.localScale = Vector3.zero;
				this._sandboxActiveButton.localScale = Vector3.zero;
			});
			// Zero-duration tweens pin the start state as sequence steps before the first timed
			// step.
			sequence.Append(this._blackScreen.DOColor(Colors.Set(this._blackScreen.color, Colors.Alpha.HIGH), 0f));
			sequence.Append(this._background.DOScale(new Vector3(0.4f, 0.4f, 1f), 0f));
			// The black screen fades to LOW alpha while the background springs from 0.4 to full
			// scale, both over 0.08s.
			sequence.Append(this._blackScreen.DOColor(Colors.Set(this._blackScreen.color, Colors.Alpha.LOW), 0.08f)).Join(this._background.DOScale(Vector3.one, 0.08f).SetEase(Ease.OutElastic));
			// When the grow to 0.8 starts, it fires onLaunch and the play sound. When it ends, the
			// side panel slides in if one is set. The sandbox panel grows and fades in alongside
			// it.
			sequence.Append(this._playPanel.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.1f).SetEase(Ease.OutBack).OnStart(delegate()
			{
				this._playPanel.onLaunch.Invoke();
				SoundController.PlayPlayButtonSound();
			}).OnComplete(delegate()
			{
				if (this._sidePanel == null)
				{
					return;
				}
				this._sidePanel.SlideToActive();
			}));
			sequence.Join(this._playPanel.CanvasGroup.DOFade(1f, 0.1f));
			sequence.Join(this._sandboxPanel.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.1f).SetEase(Ease.OutBack));
			sequence.Join(this._sandboxPanel.CanvasGroup.DOFade(1f, 0.1f));
			// Both panels settle from 0.8 to 0.7 together.
			sequence.Append(this._playPanel.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).SetEase(Ease.OutBack));
			sequence.Join(this._sandboxPanel.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).SetEase(Ease.OutBack));
			// These tweens are started outside the sequence, so they run alongside the remaining
			// sequence steps instead of delaying them. The sandbox fade-out ends by invoking
			// onCancel and bringing the side panel back.
			sequence.Append(this._playPanel.transform.DOScale(new Vector3(0.65f, 0.65f, 0.65f), 0.1f).SetEase(Ease.OutBack).OnComplete(delegate()
			{
				this._blackScreen.DOColor(Colors.Set(this._blackScreen.color, Colors.Alpha.NONE), 0.08f).SetEase(Ease.InQuad);
				this._playPanel.transform.DOScale(new Vector3(0.35f, 0.1f, 0.35f), 0.1f);
				this._sandboxPanel.transform.DOScale(new Vector3(0.35f, 0.1f, 0.35f), 0.1f).SetEase(Ease.InQuad);
				this._playPanel.CanvasGroup.DOFade(0f, 0.1f);
				this._sandboxPanel.CanvasGroup.DOFade(0f, 0.1f).OnComplete(delegate()
				{
					this._playPanel.onCancel.Invoke();
					this.BringSidePanel(true);
				});
				this._background.DOScale(new Vector3(0.35f, 0.35f, 1f), 0.1f);
				this._sandboxInactiveButton.localScale = Vector3.zero;
				this._sandboxActiveButton.localScale = Vector3.zero;
				SoundController.StartLaunchGameSound();
			}));
			// Only the button that matches sandbox availability is shown and animated. The
			// background alternates between 0.3 and full scale three times, using 3-frame and
			// 2-frame steps, while that button is tweened to full size.
			if (BlackMagicHelper.Current.IsSandboxAvailable)
			{
				this._sandboxInactiveButton.gameObject.SetActive(false);
				this._sandboxActiveButton.gameObject.SetActive(true);
				sequence.Append(this._background.DOScale(new Vector3(0.3f, 0.3f, 1f), Frames(3))).Join(this._sandboxActiveButton.DOScale(Vector3.one, Frames(3)));
				sequence.Append(this._background.DOScale(Vector3.one, Frames(2))).Join(this._sandboxActiveButton.DOScale(Vector3.one, Frames(2)));
				sequence.Append(this._background.DOScale(new Vector3(0.3f, 0.3f, 1f), Frames(3))).Join(this._sandboxActiveButton.DOScale(Vector3.one, Frames(3)));
				sequence.Append(this._background.DOScale(Vector3.one, Frames(2))).Join(this._sandboxActiveButton.DOScale(Vector3.one, Frames(2)));
				sequence.Append(this._background.DOScale(new Vector3(0.3f, 0.3f, 1f), Frames(3))).Join(this._sandboxActiveButton.DOScale(Vector3.one, Frames(3)));
				sequence.Append(this._background.DOScale(Vector3.one, Frames(2))).Join(this._sandboxActiveButton.DOScale(Vector3.one, Frames(2)));
			}
			else
			{
				this._sandboxInactiveButton.gameObject.SetActive(true);
				this._sandboxActiveButton.gameObject.SetActive(false);
				sequence.Append(this._background.DOScale(new Vector3(0.3f, 0.3f, 1f), Frames(3))).Join(this._sandboxInactiveButton.DOScale(Vector3.one, Frames(3)));
				sequence.Append(this._background.DOScale(Vector3.one, Frames(2))).Join(this._sandboxInactiveButton.DOScale(Vector3.one, Frames(2)));
				sequence.Append(this._background.DOScale(new Vector3(0.3f, 0.3f, 1f), Frames(3))).Join(this._sandboxInactiveButton.DOScale(Vector3.one, Frames(3)));
				sequence.Append(this._background.DOScale(Vector3.one, Frames(2))).Join(this._sandboxInactiveButton.DOScale(Vector3.one, Frames(2)));
				sequence.Append(this._background.DOScale(new Vector3(0.3f, 0.3f, 1f), Frames(3))).Join(this._sandboxInactiveButton.DOScale(Vector3.one, Frames(3)));
				sequence.Append(this._background.DOScale(Vector3.one, Frames(2))).Join(this._sandboxInactiveButton.DOScale(Vector3.one, Frames(2)));
			}
			// Last step: over 0.08s with InBack, both panels flatten back to (0.35, 0.1, 0.35) and
			// both buttons shrink to 0.35, while the panel alphas are tweened to 1.
			sequence.Append(this._playPanel.transform.DOScale(new Vector3(0.35f, 0.1f, 0.35f), 0.08f).SetEase(Ease.InBack)).Join(this._sandboxPanel.transform.DOScale(new Vector3(0.35f, 0.1f, 0.35f), 0.08f).SetEase(Ease.InBack));
			sequence.Join(this._sandboxPanel.CanvasGroup.DOFade(1f, 0.08f));
			sequence.Join(this._sandboxInactiveButton.DOScale(new Vector3(0.35f, 0.35f, 0.35f), 0.08f).SetEase(Ease.InBack));
			sequence.Join(this._playPanel.CanvasGroup.DOFade(1f, 0.08f));
			sequence.Join(this._sandboxActiveButton.DOScale(new Vector3(0.35f, 0.35f, 0.35f), 0.08f).SetEase(Ease.InBack));
		}

		/// <summary>
		/// Disabling makes the inactive button non-clickable and draws the sandbox image with the
		/// gray material. Enabling sets the material to null, which returns the Image to its
		/// default UI material.
		/// </summary>
		public void EnableSandboxButton(bool enable)
		{
			this._sandboxInactiveButton.GetComponent<Button>().interactable = enable;
			this._sandboxImage.material = (enable ? null : this._grayMaterial);
		}

		public void SetPlayButtonName(string name)
		{
			TextServiceManager.SetTextTextMeshPro(this._playButtonName, name, FontStyle.Normal);
		}

		public void SetSidePanel(SidePanelManager sidePanel)
		{
			this._sidePanel = sidePanel;
		}

		/// <summary>
		/// With false, it only switches the side panel to unavailable. With true, it shows each
		/// sub-panel that is present and then switches availability back on. Nothing happens when
		/// no side panel is set.
		/// </summary>
		private void BringSidePanel(bool showWindow)
		{
			if (this._sidePanel == null)
			{
				return;
			}
			if (!showWindow)
			{
				this._sidePanel.SwitchUnAvailability();
				return;
			}
			if (this._sidePanel.MoneyManager != null)
			{
				this._sidePanel.MoneyManager.ShowMoney();
			}
			if (this._sidePanel.MarketManager != null)
			{
				this._sidePanel.MarketManager.ShowWindow();
			}
			if (this._sidePanel.NewBuildingPanel != null)
			{
				this._sidePanel.NewBuildingPanel.ShowWindow();
			}
			if (this._sidePanel.ReservePanelManager != null)
			{
				this._sidePanel.ReservePanelManager.WindowShow();
			}
			if (this._sidePanel.BulkPanel != null)
			{
				this._sidePanel.BulkPanel.ShowWindow();
			}
			this._sidePanel.SwitchAvailability();
		}

		[SerializeField]
		private Image _blackScreen;

		[SerializeField]
		private RectTransform _background;

		[SerializeField]
		[Header("Sandbox")]
		private ModePanel _sandboxPanel;

		/// <summary>
		/// ShowAnimation activates exactly one of these two buttons, chosen by IsSandboxAvailable.
		/// </summary>
		[SerializeField]
		private Transform _sandboxInactiveButton;

		[SerializeField]
		private Transform _sandboxActiveButton;

		[SerializeField]
		private Image _sandboxImage;

		[SerializeField]
		private Material _grayMaterial;

		[SerializeField]
		private Image _sandboxPanelIcon;

		[SerializeField]
		[Header("Play")]
		private ModePanel _playPanel;

		[SerializeField]
		private Text _playButtonName;

		[SerializeField]
		private Image _playPanelIcon;

		[SerializeField]
		private Transform _playButton;

		/// <summary>
		/// Not serialized; it is set only by SetSidePanel. While it is null, ShowAnimation and
		/// BringSidePanel skip every side-panel step.
		/// </summary>
		private SidePanelManager _sidePanel;
	}
}
