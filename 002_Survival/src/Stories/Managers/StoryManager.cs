/*
 * Queues a story named by the story start signal and opens it from Step. It opens only when the
 * screen state has the Any flag set and at least 1.5 seconds of unscaled time have passed. That
 * time counts from the last level unload or the last opened story. While nothing is queued,
 * IsPaused reports true. Only the latest queued name is kept.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Signals;
using LoadLevelManager.Signals;
using Spreadsheets.Stepables;
using Stories.Signals;
using Survival.Signals;
using Survival.Windows;
using UnityEngine;
using Zenject;

// ReSharper disable SpecifyACultureInStringConversionExplicitly

namespace Stories.Managers
{
	public class StoryManager : IStepable
	{
		#region Nested type: Transitions

		/// <summary>
		/// Holds the signal that opens the story window with a story uid.
		/// </summary>
		public class Transitions
		{
			public readonly OpenSignal<StorieWindowManager, string> Story;

			#endregion
		}

		private readonly Transitions _transitions;
		private readonly UnloadLevel _unloadLevel;
		private readonly StoriesSignals.Story _storySignals;
		private readonly ScreenStateChange _onStateChange;

		private ScreenState _state = ScreenState.Start;
		private float _timer;
		private const float TimePeriod = 1.5f;
		private bool _isStoryTime;
		private string _story;

		private void StateChange(ScreenState state)
		{
			_state = state;
		}

		private void StartListen(string str)
		{
			_isStoryTime = true;
			_story = str;
		}

		private void UnloadLevel()
		{
			// A level unload restarts the 1.5-second wait before a queued story may open.
			_timer = Time.unscaledTime;
		}

		/// <summary>
		/// Paused (not stepped) while no story is queued.
		/// </summary>
		public bool IsPaused => !_isStoryTime;

		/// <summary>
		/// Listens to the story starts, the screen's state and the level's unload (its lost
		/// constructor's part).
		/// </summary>
		[Inject]
		private void Listen()
		{
			_storySignals.Start.Listen(StartListen);
			_onStateChange.Listen(StateChange);
			_unloadLevel.Listen(UnloadLevel);
		}

		public void Step()
		{
			// For example, an unload at 10.0 s lets a story open from 11.5 s on. Because unscaled
			// time is used, the wait still runs while Time.timeScale is 0.
			if (_state.HasFlag(ScreenState.Any) && Time.unscaledTime - _timer - TimePeriod >= 0 && _isStoryTime)
			{
				// Clearing the flag first means the story opens once, and restarting the timer
				// spaces it from the next one.
				_isStoryTime = false;
				_timer = Time.unscaledTime;
				_transitions.Story.Open(_story);
			}
		}
	}
}
