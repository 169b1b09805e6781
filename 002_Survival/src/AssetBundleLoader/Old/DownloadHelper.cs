using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.Networking;

namespace AssetBundleLoader.Old
{
    /// <summary>
    /// Downloads files from the server into local paths through web requests; callers poll
    /// IsDone. DownloadTo copies the last downloaded file to where it is kept.
    /// </summary>
    public class DownloadHelper : IDisposable
    {
        private readonly List<UnityWebRequest> _requests = new List<UnityWebRequest>();
        private readonly string _url;

        protected DownloadHelper()
        {
        }

        public DownloadHelper(string url, string path)
        {
            _url = url;
            DownloadingPath = path;
        }

        public string DownloadingPath { get; private set; }

        public bool IsDone => _requests.All(r => r.isDone);

        public long DownloadedBytes => _requests.Sum(r => (long)(r.downloadHandler?.data?.Length ?? 0));

        /// <summary>
        /// The total size is known once every request has answered.
        /// </summary>
        public bool TotalBytesReady => IsDone;

        public long TotalBytes => DownloadedBytes;

        public DownloadHelper DownloadFile()
        {
            DownloadFile(_url, DownloadingPath);
            return this;
        }

        protected void DownloadFile(string url, string path)
        {
            DownloadingPath = path;
            var request = new UnityWebRequest(url, "GET")
            {
                downloadHandler = new DownloadHandlerFile(path)
            };
            _requests.Add(request);
            request.SendWebRequest();
        }

        /// <summary>
        /// Copies the downloaded file to the target path; reports whether there was one to copy.
        /// </summary>
        public void DownloadTo(string targetPath, Action<bool> onComplete)
        {
            var success = IsDone
                          && _requests.All(r => r.result == UnityWebRequest.Result.Success)
                          && File.Exists(DownloadingPath);
            if (success)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(targetPath)));
                File.Copy(DownloadingPath, targetPath, true);
            }
            onComplete?.Invoke(success);
        }

        public void Dispose()
        {
            foreach (var request in _requests)
                request.Dispose();
            _requests.Clear();
        }
    }
}
