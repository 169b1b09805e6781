namespace enums
{
	/// <summary>
	/// The names the photo mode's analytics and notices are sent with.
	/// </summary>
	public enum AnalyticsSectionName { PhotoMode }

	public enum AnalyticsProgressStatus { Start, Complete, Fail }

	public enum AnalyticsTaskName { TakePhoto }

	public enum AnalyticsMapAction { Share }

	public enum AnalyticsMapResource { Photo }

	public enum Notification { PhotoModeSave }
}
