/*
 * The progress window's prefab, holding a state label, one ProgressPanelLine and a close button.
 * The manager calls Listen to hook up the close button. On each throttled update it calls
 * SetProgress, which forwards the info to the line and sets the state label, and then
 * ShowProgress, which makes the line's info group visible.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Acme.Localization.Controllers;
using AssetBundleLoader.DownloadManager;
using JetBrains.Annotations;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace AssetBundleLoader.ProgressView.Windows
{
	[UsedImplicitly]
	public class ProgressPanelView : AbstractWindowPrefab
	{
		public void Listen(Action onClose)
		{
			_closeButton.Listen(onClose);
		}

		public override void Unlisten()
		{
			base.Unlisten();
			_closeButton.Unlisten();
		}

		/// <summary>
		/// The list is stored by reference and read by the state enum's number, so its order must
		/// follow GlobalDownloadState.
		/// </summary>
		public void SetStateLocalizations(List<string> states)
		{
			_stateNames = states;
		}

		public void SetData(ProgressPanelLine.Data data)
		{
			_line.SetData(data);
		}

		public void SetProgress(ProgressInfo info)
		{
			_line.SetProgressInfo(info);
			SetState(info);
		}

		/// <summary>
		/// The state's label, by the state's number; without labels, the text of the state's name.
		/// </summary>
		private void SetState(ProgressInfo info)
		{
			// With three labels, for example, a state numbered 3 falls outside the list and uses
			// the localization lookup by enum name instead.
			var index = (int)info.State;
			_state.text = _stateNames != null && index < _stateNames.Count ? _stateNames[index] : _localization.GetText(info.State.ToString());
		}

		private string FromSecondToText(int seconds)
		{
			int secondsInMinute = 60;
			int secondsInHour = secondsInMinute * 60;
			if (seconds < secondsInMinute)
			{
				return string.Format("{0} {1}", seconds, "SEC");
			}
			if (seconds >= secondsInMinute && seconds <= secondsInHour)
			{
				return string.Format("{0} {1}", seconds / secondsInMinute, "MIN");
			}
			int hours = seconds / secondsInHour;
			int minutes = (seconds - hours * secondsInHour) / secondsInMinute;
			return string.Format("{0} {1} {2} {3}", new object[] { hours, "H", minutes, "MIN" });
		}

		/// <summary>
		/// After Clear the line's info group stays hidden until the next ShowProgress call.
		/// </summary>
		public void Clear()
		{
			_line.Clear();
		}

		public void ShowProgress()
		{
			_line.EnableInfo();
		}

		[SerializeField]
		private Text _state;

		[SerializeField]
		private ProgressPanelLine _line;

		[SerializeField]
		private UISimpleButton _closeButton;

		[Inject]
		private LocalizationManager _localization;

		private List<string> _stateNames;
	}
}
