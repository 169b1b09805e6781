/*
 * Popup manager for a VideoOrDublonsPopup view, with a back signal and localization. It is opened
 * with Data that carries a video action, a dublons action, a dublons cost and a Uid.
 */
using System;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Survival.Views.UIView;

namespace Survival.Windows
{
	public class VideoOrDublonsPopupManager : AbstractWindowManager, IOpen<VideoOrDublonsPopupManager.Data>, IPopUp
	{
		private readonly VideoOrDublonsPopup _view;
		private readonly OnBack _onBack;
		private readonly LocalizationManager _localization;
		private VideoOrDublonsPopupManager.Data _data;

		public override void Listen()
		{
		}

		public void Open(VideoOrDublonsPopupManager.Data data)
		{
		}

		private void OnVideo()
		{
		}

		private void OnDublons()
		{
		}

		private void OnClose()
		{
		}

		public class Data
		{
			public Action OnVideo;
			public Action OnDublons;
			public int DublonsCost;
			public string Uid;
		}
	}
}
