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

		/// <summary>
		/// The cell's place (its video and watch date are kept under it), whether it is being bought, whether
		/// the popup shows its buy button and the shop, the box's price and the advert's id.
		/// </summary>
		public int Position;
		public bool IsBuying;
		public bool ShowShop;
		public bool ShowBuy;
		public int PriceBox;
		public int AdvertisingId;
	}
}
