/*
 * A progress view that receives ProgressInfo through RefreshProgress.
 */
using AssetBundleLoader.DownloadManager;

namespace AssetBundleLoader.ProgressView
{
	public class DebugLogProgressView : IProgressView
	{
		public void RefreshProgress(ProgressInfo info)
		{
		}
	}
}
