using Acme.Gui.Abstractions;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using AssetBundleLoader;
using Survival.Models;

namespace Survival.Views.UIView
{
	/// <summary>
	/// Panel that shows asset bundle download progress as a percentage, a speed and a fill bar,
	/// plus a list of status text objects.
	/// </summary>
	public class DownloadProgressUIView : AbstractPanel
	{
		[SerializeField]
		private Text _percentage;

		[SerializeField]
		private Text _speed;

		[SerializeField]
		private Image _fillBar;

		/// <summary>
		/// Status texts are chosen by download state, so the list order must follow the
		/// ProgressState values.
		/// </summary>
		[SerializeField]
		private List<GameObject> _statusTexts;

		public void Show()
		{
		}

		public void Hide()
		{
		}

		public void RefreshProgress(AssetBundleLoader.DownloadManager.ProgressInfo info)
		{
		}

		public void SetState(AssetBundleLoader.DownloadManager.ProgressState state)
		{
		}
	}
}
