/*
 * Drives the splash screen's startup. On Start, when DevelopmentData allows it, it asks the
 * downloader for the "windows" update, mirrors the download progress into _fill, and branches on
 * the result code the downloader reports. SendSign fetches remote data, connects statistics, and
 * on either connect outcome dispatches the play-time and level counters, sets the language and
 * hands the player to the level manager. ShowInterstitial gates a splash ad on data-service flags.
 * OnFS alternates a stored interstitial type before signing in.
 */
using System;
using Acme.Analytics;
using Acme.Cloud;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Localization;
using Acme.Localization.Controllers;
using Adrvertise;
using Advertising;
using Advertising.Enums;
using Advertising.Interfaces;
using AssetBundleLoader;
using AssetBundleLoader.Old;
using DefaultNamespace;
using DefaultNamespace.ModernShop;
using GoogleMobileAds.Api;
using LoadLevelManager;
using Statistics;
using Statistics.Signals;
using Survival;
using Survival.Controllers;
using Survival.Interfaces;
using Survival.Map;
using Survival.Signals;
using Survival.Views;
using Survival.Widgets.UI.Button;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Views
{
	public partial class SplashScreenView : MonoBehaviour
	{
		private void Start()
		{
			// Nothing starts here unless DevelopmentData.GetStart returns true.
			if (DevelopmentData.GetStart())
			{
				CheckUpdateGame();
			}
		}

		private void CheckUpdateGame()
		{
			// Progress arrives as an integer percent, so 50 becomes a _fill of 0.5. The completion
			// callback pins _fill to 1.
			this._downloader.StartDownload("windows", delegate(int progress)
            {
                _fill = progress / 100f;
            }, delegate
            {
                _fill = 1f;
            }, delegate (int code)
            {
                // Codes 3 and 1 hand control back to the downloader's success and error callbacks,
                // and code 5 restarts the check through UpdateGameTry. Any other code falls
                // through with no action.
                switch (code)
                {
                    case 3:
                        _downloader.StartSuccessCallback();
                        break;
                    case 1:
                        _downloader.StartErrorCallback();
                        break;
                    case 5:
                        UpdateGameTry();
                        break;
                }
            });

		}

		private void ShowInterstitial()
		{
			// The advertise.disable flag, which is the value of ADV_SAVE_KEY, picks the branch.
			// With ads on, an interstitial is shown only if interstitial.enable is set. With ads
			// off, the method counts down the splash.time pause instead.
			if (!_dataService.BoolGet("advertise.disable"))
			{
				if (!_dataService.Get("interstitial.enable", false))
				{
					return;
				}
				_advertise.LoadInterstitialAsync(null);
				// The level manager receives true whenever the ad reports any result other than
				// Result.Finished.
				_advertise.ShowInterstitial("splash", delegate(Result result)
                {
                    _levelManager.ProcessPlayer(result != Result.Finished);
                });
				// The delay defaults to 2 seconds when no interstitial.delay value is stored.
				_time = _dataService.Get("interstitial.delay", 2f);
				while (_time > 0f)
				{
					_time -= Time.deltaTime;
				}
			}
			else
			{
				_pause = _dataService.Get("splash.time", 0f);
				while (_pause > 0f)
				{
					_pause -= Time.deltaTime;
				}
				_levelManager.ProcessPlayer(true);
			}
			_levelManager.ProcessPlayer(true);
		}

		/// <summary>
		/// Only a finished ad flips the stored interstitial.type between 0 and 1. A missing value
		/// counts as 0, so the first finished ad stores 1. Any other result goes straight to
		/// SendSign.
		/// </summary>
		private void OnFS(Result result)
		{
			if (result != Result.Finished)
			{
				SendSign();
				return;
			}
			if (PlayerPrefs.GetInt("interstitial.type", 0) == 0)
			{
				PlayerPrefs.SetInt("interstitial.type", 1);
			}
			else
			{
				PlayerPrefs.SetInt("interstitial.type", 0);
			}
			SendSign();
		}

		private void SendSign()
		{
			// Statistics work and the player hand-off run only after a successful fetch. A failed
			// fetch falls back to the downloader's success callback.
			_dataService.Fetch(delegate(bool status)
            {
                if (status)
                {

                    // Both connect callbacks run the same sequence, except that the second one
                    // calls ConnectLive first. _playerManager is an optional injection, and its
                    // Level is read in both callbacks.
                    _statistics.Connect(delegate
                    {
                        _dataService.GetModel<StatisticsData>().InitColor();
                        _statisticsInc.Dispatch(AchievementTypes.PlayTime, 1);
                        _statisticsInc.Dispatch(AchievementTypes.Level, _playerManager.Level);
                        _localization.SetLanguage();
                        _statisticsAdd.Dispatch("sign", "new", "sign", Array.Empty<object>());
                        _levelManager.ProcessPlayer(true);
                        
                    }, delegate
                    {
                        _statistics.ConnectLive();
                        _dataService.GetModel<StatisticsData>().InitColor();
                        _statisticsInc.Dispatch(AchievementTypes.PlayTime, 1);
                        _statisticsInc.Dispatch(AchievementTypes.Level, _playerManager.Level);
                        _localization.SetLanguage();
                        _statisticsAdd.Dispatch("sign", "new", "sign", Array.Empty<object>());
                        _levelManager.ProcessPlayer(true);
                    });
                }

                else
                {
                    _downloader.StartSuccessCallback();
                }
            });
		}

		[SerializeField]
		private Text _labelVersion;

		/// <summary>
		/// Serialized, but ShowInterstitial overwrites it from splash.time (default 0) before
		/// counting down.
		/// </summary>
		[SerializeField]
		private float _pause;

		[SerializeField]
		private Slider _loader;

		private float _time;

		/// <summary>
		/// Download progress from 0 to 1, written only by the downloader callbacks in
		/// CheckUpdateGame.
		/// </summary>
		private float _fill;

		private const string SAVE_VERSION = "save.version.game";

		private const string SUBSCRIPTION_KEY = "Subscription.premium";

		private const string ADV_SAVE_KEY = "advertise.disable";

		private const string IS_FIRST_RUN = "is.first.run";

		[Inject]
		private AnalyticsManager _analitics;

		[Inject]
		private StatisticsManager _statistics;

		[Inject]
		private StatisticsInc _statisticsInc;

		[Inject]
		private LevelManager _levelManager;

		[Inject]
		private LocalizationManager _localization;

		[Inject(Optional = true)]
		private PlayerManager _playerManager;

		[Inject]
		private StatisticsAdd _statisticsAdd;

		[Inject]
		private IDataService _dataService;

		[Inject]
		private AnalyticsRaft _analyticsRaft;

		[Inject]
		private AdvertiseManager _advertise;

		[Inject]
		private SplashScreenDownloader _downloader;

		[Inject]
		private AnnounceManager _announceManager;
		/// <summary>
		/// The downloader asked for the game's update: the check runs again.
		/// </summary>
		private void UpdateGameTry() => CheckUpdateGame();
	}
}
