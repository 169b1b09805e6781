/*
 * Download that only logs the bundle URL and completes after one frame; stopping does nothing, so
 * nothing is fetched or written.
 */
using System.Collections;
using AssetBundleLoader.BundleDownloader;
using UnityEngine;

namespace AssetBundleLoader.DownloadManager
{
    public partial class MockDownloadManager : IDownloadManager
    {
        public IEnumerator DownloadFile(BundleDownloaderContext context)
        {
            Debug.Log($"Downloading {context.BundleURL}");
            yield return null;
        }

        public void StopDownloadFile()
        {
        }
    }
}
