using Acme.Localization.Controllers;
using AssetBundleLoader.DownloadManager;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace AssetBundleLoader.ProgressView.Windows
{
	public class ProgressPanelLine : MonoBehaviour
	{
		/// <summary>
		/// Data carries only the title shown on this line.
		/// </summary>
		public void SetData(ProgressPanelLine.Data data)
		{
		}

		public void SetProgressInfo(ProgressInfo info)
		{
		}

		public void EnableInfo()
		{
		}

		public void Clear()
		{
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

		/// <summary>
		/// Zenject fills this field when the line is injected, so the line must be created through
		/// the container.
		/// </summary>
		[Inject]
		private LocalizationManager _localization;

		public struct Data
		{
			public string Title;
		}
	}
}
