/*
 * Plays an intro video only until it has been shown AMOUNT_SHOW times, a count stored in
 * IDataService under SAVE_KEY. Otherwise the callback runs at once. The video's end, the skip
 * button, and any finished touch during playback all go to EndShow. EndShow shows the splash
 * image, runs the callback and raises the stored count.
 */
using System;
using Acme.Cloud.DataService.Interfaces;
using UnityEngine;
using UnityEngine.Video;
using Survival.Signals;
using Survival.Widgets.UI.Button;
using Zenject;

namespace Other
{
	[RequireComponent(typeof(VideoPlayer))]
	public class MyVideoPlayer : MonoBehaviour
	{
		[SerializeField] private UISimpleButton _skipButton;
		[SerializeField] private GameObject _splashImage;
		private VideoPlayer _videoPlayer;
		private bool _startPlay;
		private Action _onEnd;
		
		public const String SAVE_KEY = "my.video.showed";
		private const int AMOUNT_SHOW = 1;
		
		[Inject] private IDataService _dataService;
		private void Awake()
		{
			_skipButton.AddClick(EndShow);
			_videoPlayer = GetComponent<VideoPlayer>();
			// Both the skip button and the video's end point call EndShow.
			_videoPlayer.loopPointReached += _ => EndShow();
		}
		
		public void ShowVideo(Action onEnd = null)
		{
			// A stored count of 1 is at least AMOUNT_SHOW (1), so playback is skipped.
			if(_dataService.GetValueById(SAVE_KEY, out int count) && count >= AMOUNT_SHOW)
			{
				onEnd?.Invoke();
				return;
			}
			
			_startPlay = true;
			_videoPlayer.Play();
			_onEnd = onEnd;
		}

		private void Update()
		{
			if (_startPlay && _videoPlayer.isPlaying)
			{
				// A touch ending anywhere on screen during playback acts like the skip button.
				foreach (var point in Input.touches)
				{
					if(point.phase == TouchPhase.Ended)
						_skipButton.OnClick();
				}
				
			}
		}

		private void EndShow()
		{
			// This guard makes EndShow act once per playback, even if the button and
			// loopPointReached both fire.
			if (!_startPlay)
				return;

			_splashImage.SetActive(true);
			_onEnd?.Invoke();
			_startPlay = false;
			IncShow();
		}


		private void IncShow()
		{
			// A missing key starts the count at 1; an existing one is raised by one.
			if(_dataService.GetValueById(SAVE_KEY, out int count))
			{
				count += 1;
				_dataService.SetValueById(SAVE_KEY, count);
				return;
			}
			
			_dataService.SetValueById(SAVE_KEY, 1);
		}

		/// <summary>
		/// Stops the video where it is; what was to run at its end is left to the caller.
		/// </summary>
		public void Skip()
		{
			// Clearing _startPlay makes a later EndShow return early, so the splash is not shown
			// and the count is not raised.
			_startPlay = false;
			_videoPlayer.Stop();
		}
	}
}
