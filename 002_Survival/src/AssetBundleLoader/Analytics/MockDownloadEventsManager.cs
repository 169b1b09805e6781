/*
 * Drops every download analytics event; the base once-only flags still flip, but nothing is sent.
 */
namespace AssetBundleLoader.Analytics
{
	public class MockDownloadEventsManager : BaseDownloadEventsManager
	{
		protected override void SendEvent(string @event, string param, string value = "")
		{
		}
	}
}
