using System;

namespace Survival.Windows
{
	/// <summary>
	/// A sound a window plays, and what runs as it stops.
	/// </summary>
	public interface ISource
	{
		void OnStop(Action onStop);

		void Play();
	}

	/// <summary>
	/// A window's close sound: nothing is heard here, so it stops as it plays.
	/// </summary>
	public class WindowSound : ISource
	{
		private Action _onStop;

		public ISource OnClose() => this;

		public void OnStop(Action onStop) => _onStop += onStop;

		public void Play()
		{
			var onStop = _onStop;
			_onStop = null;
			onStop?.Invoke();
		}
	}

	/// <summary>
	/// Shows a sound's play (after a delay in milliseconds, none here).
	/// </summary>
	public static class Watcher
	{
		public static void Show(ISource source, long delay, Action<ISource> show) => show(source);
	}
}
