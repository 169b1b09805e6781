// Stand-in for UnityEngine.Networking (Unity engine): UnityWebRequest and its download handlers. Nothing
// reaches a network: a file:// address reads the local file; any other address fails at once as a
// connection error, as when the device is offline. Requests finish within SendWebRequest.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        internal const string kHttpVerbGET = "GET";
        internal const string kHttpVerbPOST = "POST";

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public string url { get; set; }
        public string method { get; set; }
        /// <summary>
        /// The timeout is stored but never read in this stub, unlike Unity, which aborts a request
        /// that runs longer than this many seconds.
        /// </summary>
        public int timeout { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public Result result { get; private set; } = Result.InProgress;
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public bool isDone { get { return result != Result.InProgress; } }
        public bool isNetworkError { get { return result == Result.ConnectionError; } }
        public bool isHttpError { get { return result == Result.ProtocolError; } }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, kHttpVerbGET) { downloadHandler = new DownloadHandlerBuffer() }; }
        /// <summary>
        /// formData is ignored in this stub, unlike Unity, which sends the form fields as the
        /// request body.
        /// </summary>
        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            return new UnityWebRequest(uri, kHttpVerbPOST) { downloadHandler = new DownloadHandlerBuffer() };
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var local = LocalPath(url);
            if (local == null) Fail("Cannot connect to destination host");
            else if (!File.Exists(local)) Fail("Cannot read file: " + local);
            else
            {
                result = Result.Success;
                responseCode = 200;
                downloadHandler?.Receive(File.ReadAllBytes(local));
            }
            return new UnityWebRequestAsyncOperation();
        }

        void Fail(string message)
        {
            result = Result.ConnectionError;
            error = message;
            responseCode = 0;
            downloadHandler?.Receive(null);
        }

        static string LocalPath(string address)
        {
            if (address == null || !address.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) return null;
            return Uri.TryCreate(address, UriKind.Absolute, out var uri) && uri.IsFile ? uri.LocalPath : address.Substring("file://".Length);
        }

        public Dictionary<string, string> GetResponseHeaders() { return isDone && result == Result.Success ? new Dictionary<string, string>() : null; }
        public void Dispose() { downloadHandler?.Dispose(); }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public abstract class DownloadHandler : IDisposable
    {
        /// <summary>The bytes received; null when the request failed.</summary>
        public byte[] data { get; private set; }
        public string text { get { return data == null ? null : System.Text.Encoding.UTF8.GetString(data); } }
        public bool isDone { get; private set; }
        internal virtual void Receive(byte[] bytes) { data = bytes; isDone = true; }
        public void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public sealed class DownloadHandlerFile : DownloadHandler
    {
        readonly string _path;
        readonly bool _append;
        public DownloadHandlerFile(string path) : this(path, false) { }
        public DownloadHandlerFile(string path, bool append) { _path = path; _append = append; }
        internal override void Receive(byte[] bytes)
        {
            base.Receive(bytes);
            if (bytes == null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_path)));
            using (var f = new FileStream(_path, _append ? FileMode.Append : FileMode.Create)) f.Write(bytes, 0, bytes.Length);
        }
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        public Texture2D texture { get; private set; }
        internal override void Receive(byte[] bytes)
        {
            base.Receive(bytes);
            if (bytes == null) return;
            texture = new Texture2D(2, 2);
            texture.LoadImage(bytes);
        }
        public static Texture2D GetContent(UnityWebRequest www) { return (www.downloadHandler as DownloadHandlerTexture)?.texture; }
    }

    public sealed class DownloadHandlerAssetBundle : DownloadHandler
    {
        readonly string _name;
        public DownloadHandlerAssetBundle(string name) { _name = name; }
        public AssetBundle assetBundle { get; private set; }
        internal override void Receive(byte[] bytes)
        {
            base.Receive(bytes);
            // The bundle comes from passing the file name taken from the address to
            // AssetBundle.Open, and the received bytes only tell success from failure; Unity
            // builds the bundle from the downloaded data itself.
            if (bytes != null) assetBundle = AssetBundle.Open(_name);
        }
        public static AssetBundle GetContent(UnityWebRequest www) { return (www.downloadHandler as DownloadHandlerAssetBundle)?.assetBundle; }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri)
        {
            return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET) { downloadHandler = new DownloadHandlerTexture() };
        }
    }

    public static class UnityWebRequestAssetBundle
    {
        public static UnityWebRequest GetAssetBundle(string uri)
        {
            return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET) { downloadHandler = new DownloadHandlerAssetBundle(Path.GetFileName(uri ?? "")) };
        }
    }
}
