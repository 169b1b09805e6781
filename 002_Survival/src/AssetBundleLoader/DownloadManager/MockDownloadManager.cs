/*
 * Simulates a download by raising Info.Value to 1 in steps of 0.01. Each step is pushed to the
 * progress view and the listener, then the state is marked Done. The background flag is ignored.
 * CancelDownload stops the coroutine only while the state is InWork.
 */
using System;
using System.Collections;
using Other;
using Survival.Windows;
using UnityEngine;

namespace AssetBundleLoader.DownloadManager
{
	public partial class MockDownloadManager : IDownloadManager
	{
		public ProgressInfo Info
		{
			get
			{
				if (this._info == null)
				{
					// Created lazily, so Info is never null.
					this._info = new ProgressInfo();
				}
				return this._info;
			}
		}

		public void Download(bool background)
		{
			this._routine = this._helper.StartCoroutineHelper(this.StartDownload(), -1);
		}

		private IEnumerator StartDownload()
		{
			this.Info.State = GlobalDownloadState.InWork;
			// Value is not reset, so a second Download after completion skips the loop and reports
			// Done at once. From 0 it takes about 100 scaled-time waits.
			while (this.Info.Value < 1f)
			{
				this.Info.Value = Mathf.Clamp(this.Info.Value + 0.01f, 0f, 1f);
				this.RefreshProgress();
				yield return new WaitForSeconds(0.01f);
			}
			// Done is set after the loop and reported to the listener through a final refresh.
			this.Info.State = GlobalDownloadState.Done;
			this.RefreshProgress();
			yield break;
		}

		public void Listen(Action<GlobalDownloadState> globalProgressCallback)
		{
			this._downloadProgressCallback = globalProgressCallback;
		}

		private void RefreshProgress()
		{
			this._progressView.RefreshProgress(this.Info);
			Action<GlobalDownloadState> downloadProgressCallback = this._downloadProgressCallback;
			if (downloadProgressCallback == null)
			{
				return;
			}
			downloadProgressCallback(this.Info.State);
		}

		private readonly DownloadProgressUIManager _progressView;

		private readonly UnityHelper _helper;

		private Action<GlobalDownloadState> _downloadProgressCallback;

		private ProgressInfo _info;

		private Coroutine _routine;

		public bool CancelDownload()
		{
			if (this.Info.State != GlobalDownloadState.InWork)
			{
				return false;
			}
			// The view and listener are not refreshed, so they keep the last InWork report, and
			// Value stays where it stopped.
			this._helper.StopCoroutine(this._routine);
			this.Info.State = GlobalDownloadState.Cancel;
			return true;
		}
	}
}
