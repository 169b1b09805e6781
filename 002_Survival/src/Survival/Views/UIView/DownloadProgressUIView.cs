/*
 * Panel that shows download progress as a percentage text and a fill bar, and shows status texts
 * and buttons picked by the int value of a ProgressState. Every state button, once wired in Awake,
 * fires the same OnOpenWindowDemand signal.
 */
using Acme.Gui.Abstractions;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using AssetBundleLoader;
using Survival.Models;
using Survival.Widgets.UI.Button;

namespace Survival.Views.UIView
{
	public class DownloadProgressUIView : AbstractPanel
	{
		[SerializeField]
		private Text _percentage;

		[SerializeField]
		private Text _speed;

		[SerializeField]
		private Image _fillBar;

		[SerializeField]
		private List<GameObject> _statusTexts;

		/// <summary>
		/// The button shown for each state, in the order of the ProgressState values.
		/// </summary>
		[SerializeField]
		private List<UISimpleButton> _buttons;

		public const string NEED_TO_UPDATE_KEY = "NeedToUpdate";

		/// <summary>
		/// Fired when one of the state buttons is clicked.
		/// </summary>
		public readonly OpenWindowDemand OnOpenWindowDemand = new OpenWindowDemand();

		protected override void Awake()
		{
			// A null button list leaves the signal with no sources instead of throwing.
			foreach (var button in _buttons ?? new List<UISimpleButton>())
				button.AddClick(OnOpenWindowDemand.Invoke);
		}

		public UISimpleButton GetButton(AssetBundleLoader.DownloadManager.ProgressState state)
		{
			// Returns null when the list is missing or the state's index is past its end, e.g.
			// state value 2 with two buttons.
			return _buttons != null && (int)state < _buttons.Count ? _buttons[(int)state] : null;
		}

		public void Show()
		{
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		public void RefreshProgress(AssetBundleLoader.DownloadManager.ProgressInfo info)
		{
			_percentage.text = info.PercentText();
			// Unity clamps fillAmount to 0..1, so values outside that range show as empty or full.
			_fillBar.fillAmount = info.Value;
		}

		public void SetState(AssetBundleLoader.DownloadManager.ProgressState state)
		{
			// Only the text at the state's index stays active, and an index past the list hides
			// them all.
			for (var i = 0; i < _statusTexts.Count; i++)
				_statusTexts[i].SetActive(i == (int)state);
		}

		public class OpenWindowDemand : Survival.Signals.Signal
		{
		}
	}
}
