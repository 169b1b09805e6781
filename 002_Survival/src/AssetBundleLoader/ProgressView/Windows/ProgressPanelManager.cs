/*
 * Window manager for the download progress panel. Listen wires both the view's close button and
 * the back signal to Close, and Unlisten removes both. As an ITickable, Tick pushes the download
 * manager's progress into the view only while the window is shown, and then only on every 31st
 * tick.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using AssetBundleLoader.DownloadManager;
using JetBrains.Annotations;
using Zenject;

namespace AssetBundleLoader.ProgressView.Windows
{
	[UsedImplicitly]
	public class ProgressPanelManager : AbstractWindowManager, ITickable
	{
		public override void Listen()
		{
			this._view.Listen(this.OnClose);
			this._onBack.Listen(this.OnClose);
		}

		public override void Unlisten()
		{
			this._view.Unlisten();
			this._onBack.Unlisten(this.OnClose);
		}

		private void OnClose()
		{
			base.Close();
		}

		private void UpdateData(ProgressInfo info)
		{
			this._view.SetProgress(info);
		}

		public void Tick()
		{
			ProgressInfo progressInfo = this._downloadManager.Info;
			// The shown check runs first and short-circuits, so the throttle counter only advances
			// while the window is visible.
			if (!this.CheckIfActive() || !this.MayUpdate())
			{
				return;
			}
			this.UpdateData(progressInfo);
			this.Update(progressInfo);
		}

		/// <summary>
		/// With _delay at 30, the post-increment compares 0 through 29 and refuses 30 times. On the
		/// next call the counter reads 30, is reset to 0, and the update runs.
		/// </summary>
		private bool MayUpdate()
		{
			if (this._currentID++ < this._delay)
			{
				return false;
			}
			this._currentID = 0;
			return true;
		}

		private bool CheckIfActive()
		{
			return base.IsShown;
		}

		private void Update(ProgressInfo info)
		{
			this._view.ShowProgress();
		}

		private readonly ProgressPanelView _view;

		private readonly IDownloadManager _downloadManager;

		private readonly LocalizationManager _localization;

		private readonly OnBack _onBack;

		private const int UpdateDelay = 30;

		private int _delay = UpdateDelay;

		private int _currentID;
	}
}
