using System;

namespace Survival.Drag.OpenCellWindow
{
	[Serializable]
	public class VideoOrDublonsExtendedValue
	{
		public VideoOrDublonsTypeWindow WindowType;
		public string WatchKey;
		public int MaxWatchVideo;
		public int Cost;
		/// <summary>
		/// This delegate is not serialized by Unity and must be set at runtime.
		/// </summary>
		public Action OnBuy;
		public string Analytics;
	}
}
