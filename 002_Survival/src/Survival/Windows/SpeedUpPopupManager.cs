/*
 * Popup that offers to speed up a wait by video, by dublons or for free. Open keeps the Data,
 * decides which buttons to show, fills in the dublon cost, the description and the video label,
 * and sets the station icon. Each choice hides the popup and passes the caller's matching action
 * to Hide as its completion. The video and dublons choices first send a statistics event. Closing
 * dispatches the back signal and runs no caller action.
 */
using System;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Statistics.Signals;
using Survival.StationsUpgrades;
using Survival.Views.UIView;

namespace Survival.Windows
{
	public class SpeedUpPopupManager : AbstractWindowManager, IOpen<SpeedUpPopupManager.Data>, IPopUp
	{
		private readonly SpeedUpPopup _view;
		private readonly OnBack _onBack;
		private readonly LocalizationManager _localization;
		private readonly FreeUpgrade _freeUpgrade;
		private readonly StatisticsHappened _statisticsHappened;
		private readonly Survival.Models.Stations _stations;
		private SpeedUpPopupManager.Data _data;
		/// <summary>
		/// Measured against Data.RemainingTime, so at least 20 seconds must remain for the video
		/// button to show.
		/// </summary>
		private const int MIN_SECONDS_FOR_VIDEO_BUTTON = 20;

		public override void Listen()
		{
			_view.Listen(OnVideo, OnDublons, OnFree, OnClose);
		}

		/// <summary>
		/// A free speed-up shows only the free button; otherwise dublons, and the video while enough
		/// time is left and the layout has one.
		/// </summary>
		public void Open(SpeedUpPopupManager.Data data)
		{
			_data = data;
			// A speed-up counts as free only when OnFree is set and the cost is 0 or less. For
			// example, OnFree set with a cost of 0 shows only the free button.
			var free = data.OnFree != null && data.DublonsCost <= 0;
			// For example, a cost of 10, type CookSpeedUp and RemainingTime 25 shows video and
			// dublons. With RemainingTime 15, only dublons shows. WithoutVideo never shows video.
			var video = !free && data.WindowType != Data.Type.WithoutVideo && data.RemainingTime >= MIN_SECONDS_FOR_VIDEO_BUTTON;
			_view.SetDublonButton(data.DublonsCost, data.Description);
			_view.SetVideoButton(data.VideoSpeedUp);
			_view.ShowButtons(video, !free, free);
			SetStationIcon(data);
		}

		private void SetStationIcon(SpeedUpPopupManager.Data data)
		{
			// A null or empty StationName skips the lookup. If no station is found, the current
			// icon stays unchanged.
			var station = string.IsNullOrEmpty(data.StationName) ? null : _stations.Find(data.StationName);
			if (station != null)
				_view.SetIcon(station.Icon);
		}

		private void OnVideo()
		{
			_statisticsHappened.Dispatch("speed_up_video", 1);
			Hide(_data.OnVideo);
		}

		private void OnDublons()
		{
			// The dublons statistic sends the cost, while the video statistic above sends 1.
			_statisticsHappened.Dispatch("speed_up_dublons", _data.DublonsCost);
			Hide(_data.OnDublons);
		}

		private void OnFree()
		{
			Hide(_data.OnFree);
		}

		private void OnClose()
		{
			_onBack.Dispatch(Name);
		}

		public class Data
		{
			public enum Type
			{
				CookSpeedUp,
				UpgradeSpeedUp,
				WithoutVideo,
			}

			public Action OnVideo;
			public Action OnDublons;
			public Action OnFree;
			public int DublonsCost;
			public string VideoSpeedUp;
			public int RemainingTime;
			public string Description;
			public Data.Type WindowType;
			public string StationName;
		}
	}
}
