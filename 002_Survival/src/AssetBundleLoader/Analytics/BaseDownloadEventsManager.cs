/*
 * Sends download analytics events, each kind at most once per instance. A six-slot flag array
 * gates every progress-style method, and the slot is set right after the event goes out. The
 * progress fraction is turned into a percent string before the abstract SendEvent hands it to a
 * subclass, which decides where the event goes. SendAssetLoadCancelledEvent skips the flags and
 * can repeat.
 */
namespace AssetBundleLoader.Analytics
{
	public abstract class BaseDownloadEventsManager
	{
		protected abstract void SendEvent(string @event, string param, string value = "");

		public void SendEventNoInternet(float progress)
		{
			if (!this._isSendEvents[1])
			{
				this.SendEventWithPercent("res.map.internet.need", progress);
				this._isSendEvents[1] = true;
			}
		}

		public void SendEventNotEnoughSpace(float progress)
		{
			if (!this._isSendEvents[5])
			{
				this.SendEventWithPercent("res.map.download.notEnoughSpace", progress);
				this._isSendEvents[5] = true;
			}
		}

		public void SendEventNormalInternet(float progress)
		{
			if (!this._isSendEvents[2])
			{
				this.SendEventWithPercent("res.map.internet.done", progress);
				this._isSendEvents[2] = true;
			}
		}

		public void SendEventCancelDownload(float progress)
		{
			if (!this._isSendEvents[4])
			{
				this.SendEventWithPercent("res.map.download.canceled", progress);
				this._isSendEvents[4] = true;
			}
		}

		public void SendEventFailedDownload(float progress)
		{
			if (!this._isSendEvents[3])
			{
				this.SendEventWithPercent("res.map.download.failed", progress);
				this._isSendEvents[3] = true;
			}
		}

		public void SendDownloadProgressEvent(float progress)
		{
			if (!this._isSendEvents[0])
			{
				this.SendEventWithPercent("res.map.download", progress);
				this._isSendEvents[0] = true;
			}
		}

		private void SendEventWithPercent(string eventName, float progress)
		{
			// Converts the fraction to a percent with two decimals, so 0.4567 becomes "45.67"; the
			// decimal separator follows the current culture.
			string param = (progress * 100f).ToString("0.00");
			this.SendEvent(eventName, param, "");
		}

		private const int EVENT_STEPS = 6;

		private const string DOWNLOAD_EVENT_NAME = "res.map.download";

		private const string NO_INTERNET_EVENT_NAME = "res.map.internet.need";

		private const string NORMAL_INTERNET_EVENT_NAME = "res.map.internet.done";

		private const string DOWNLOAD_FAILED_EVENT_NAME = "res.map.download.failed";

		private const string DOWNLOAD_CANCELED_EVENT_NAME = "res.map.download.canceled";

		private const string NOT_ENOUGH_SPACE = "res.map.download.notEnoughSpace";

		/// <summary>
		/// Slots are 0 progress, 1 no internet, 2 internet back, 3 failed, 4 canceled and 5 not
		/// enough space; nothing resets them, so each event fires once for the life of the
		/// instance.
		/// </summary>
		private readonly bool[] _isSendEvents = new bool[6];

		public void SendAssetLoadStartEvent()
		{
			// Goes through the progress gate, so it sends "0.00" and blocks every later
			// SendDownloadProgressEvent call on this instance.
			this.SendDownloadProgressEvent(0f);
		}

		public void SendAssetLoadCancelledEvent(string reason)
		{
			// Ignores slot 4, so it can send many times, and it puts the reason where the others
			// put the percent.
			this.SendEvent("res.map.download.canceled", reason, "");
		}
	}
}
