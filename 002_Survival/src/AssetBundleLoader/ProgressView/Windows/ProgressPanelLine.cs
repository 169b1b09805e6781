/*
 * One progress line in the download panel, driven by ProgressPanelView. SetData sets the title,
 * and SetProgressInfo moves the fill bar and the percent text. EnableInfo reveals the info group.
 * Clear puts the line back to zero and hides both the info group and the done mark, so the info
 * stays hidden until EnableInfo runs again.
 */
using Acme.Localization.Controllers;
using AssetBundleLoader.DownloadManager;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace AssetBundleLoader.ProgressView.Windows
{
	public class ProgressPanelLine : MonoBehaviour
	{
		public void SetData(ProgressPanelLine.Data data)
		{
			_title.text = data.Title;
		}

		/// <summary>
		/// The bar and percent follow the progress; the done mark shows once all is done.
		/// </summary>
		public void SetProgressInfo(ProgressInfo info)
		{
			_fillBar.fillAmount = info.Value;
			_percentage.text = info.PercentText();
			_downloadDone.SetActive(info.State == GlobalDownloadState.AllDone);
		}

		public void EnableInfo()
		{
			_info.SetActive(true);
		}

		public void Clear()
		{
			_fillBar.fillAmount = 0f;
			_percentage.text = "";
			_info.SetActive(false);
			_downloadDone.SetActive(false);
		}

		[SerializeField]
		private GameObject _info;

		[SerializeField]
		private GameObject _downloadDone;

		[Header("Info")]
		[SerializeField]
		private Text _title;

		[SerializeField]
		private Image _fillBar;

		[SerializeField]
		private Text _speed;

		[SerializeField]
		private Text _percentage;

		[SerializeField]
		private Text _progress;

		[Inject]
		private LocalizationManager _localization;

		/// <summary>
		/// Carries the line's fixed content, which is set apart from the per-update progress.
		/// </summary>
		public struct Data
		{
			public string Title;
		}
	}
}
