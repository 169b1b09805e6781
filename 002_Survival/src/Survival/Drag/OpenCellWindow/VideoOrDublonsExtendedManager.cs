/*
 * Runs the popup that lets the player extend the inventory either by watching a rewarded video or
 * by buying. Open stores the value, registers OnSuccessfullyBuy as the buy callback on the advert
 * shower and sets up the view. Listen wires the three buttons. The video and buy paths both close
 * the extended window and share the static pending popup command: the video path runs it and the
 * buy path drops it.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Advertising;
using Advertising.Enums;
using Dublons.Signals;
using DG.Tweening;
using Survival.Signals;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Survival.Drag.OpenCellWindow
{
	public class VideoOrDublonsExtendedManager : AbstractWindowManager, IPopUp, IOpen<VideoOrDublonsExtendedValue>
	{
		private readonly VideoOrDublonsBaseWindowView _view;

		private readonly OnBack _onBack;

		private readonly DefaultNamespace.AdvertiseShow _advertiseShow;

		private readonly DublonSignals _dublonSignals;

		private readonly DefaultNamespace.VideoWatchSaver _watchSaver;

		/// <summary>
		/// Set by Open, and every button handler reads it, so Open must run before any click
		/// reaches them.
		/// </summary>
		private VideoOrDublonsExtendedValue _value;

		public override void Listen()
		{
			_view.CloseButton.Listen(OnClose);
			_view.ButtonVideo.Listen(OnVideo);
			_view.ButtonBuy.Listen(OnBuy);
		}

		private void OnClose()
		{
			Hide();
		}

		private void OnVideo()
		{
			// With a watch saver, the date is recorded first and the ad is shown from its
			// callback. The key matches the ad's placement, e.g. position 2 gives
			// "VideoInventory2".
			if (_watchSaver != null)
				_watchSaver.SetWatchedDate("VideoInventory" + _value.Position, () =>
				{
					_advertiseShow.RewardedAd("VideoInventory" + _value.Position, OnShowVideo);
				});
			else
			{
				_advertiseShow.RewardedAd("VideoInventory" + _value.Position, OnShowVideo);
			}
		}

		private void OnShowVideo(Result res)
		{
			// Any result other than Finished leaves the window open and the pending command
			// untouched.
			if (res != Result.Finished) return;

			Close(UIWindows.Neolithic_Extended);
			_view.CloseButton.OnClick();

			// The pending command runs once and is then cleared, so a later reward can't repeat
			// it.
			if (!_value.IsBuying)
			{
				DefaultNamespace.AdvertiseShowVideoInventory.ONCommandPopup?.Do();
				DefaultNamespace.AdvertiseShowVideoInventory.ONCommandPopup = null;
			}
		}

		private void OnBuy()
		{
			DefaultNamespace.AdvertiseShowVideoInventory.ONCommandPopup = null;
			Close(UIWindows.Neolithic_Extended);

			if (!_value.ShowShop) return;
			DefaultNamespace.ShopButtonsController instance = DefaultNamespace.ShopButtonsController.Instance;

			// Without a shop buttons controller in the scene, the offers popup opens instead of
			// the shop screen.
			if (instance == null)
				_windowsController.Open(UIWindows.Offers_Popup);
			else
				instance.ShopAndUpgradeStation.ScreenHandler.Open(new ShopAndUpgradeParams
				{
					ScreenName = "Inventory_Screen",
					StationName = "Thatched_Hut",
					OfferId = "Inventory_Buy"
				});

			var mVarAnalyticsText = GetAnalyticsText();
			_dublonSignals.DublonSignalBaseStart?.Invoke(new Callador.Services.Analytics.Firebase.Signals.DublonSignals.DublonSignalBaseStartValue(mVarAnalyticsText,
				LevelCounter.Level, 0, mVarAnalyticsText, "", "", SceneManager.GetActiveScene().name,
				"Backpack_Extend_Reward", "Backpack_Extend_Reward",
				0, mVarAnalyticsText,
				"Player", "Player", mVarAnalyticsText, mVarAnalyticsText,
				mVarAnalyticsText, mVarAnalyticsText, mVarAnalyticsText, mVarAnalyticsText,
				100000 + _value?.AdvertisingId ?? 9999));
		}

		private void OnSuccessfullyBuy()
		{
			DefaultNamespace.AdvertiseShowVideoInventory.ONCommandPopup = null;

			Close(UIWindows.Neolithic_Extended);
			_view.CloseButton.OnClick();

			_advertiseShow.ONClickVideo?.Do();
			// Any callback already set runs first, then it is replaced by one that runs and clears
			// the pending command.
			_advertiseShow.ONClickVideo = (() =>
			{
				DefaultNamespace.AdvertiseShowVideoInventory.ONCommandPopup?.Do();
				DefaultNamespace.AdvertiseShowVideoInventory.ONCommandPopup = null;
			});
		}

		private string GetAnalyticsText()
		{
			// E.g. a counter of 3 gives "E3L"; the same text fills most fields of the analytics
			// signal.
			return "E" + GamePreferences.EpisodeBonusProductsCounter + "L";
		}

		#region IOpen implementation

		public void Open(VideoOrDublonsExtendedValue value)
		{
			_advertiseShow.ONClickBuy = OnSuccessfullyBuy;
			_value = value;
			SetView();
		}

		private void SetView()
		{
			_view.OnHidePopup();
			_view.ButtonBuy.gameObject.SetActive(_value.ShowBuy);
			_view.ShopButtonsController.enabled = false;
			_view.ShowMainUI.SetActive(false);

			_view.ButtonBuy.Price = _value.PriceBox;
			_view.Animator.gameObject.SetActive(!_value.ShowBuy);

			_view.Animator.gameObject.SetActive(true);
			_view.Animator.GamePlay();
		}

		#endregion IOpen implementation

		/// <summary>
		/// Closes the open window of that name.
		/// </summary>
		private void Close(string name) => _windowsController.Close(name);
	}
}
