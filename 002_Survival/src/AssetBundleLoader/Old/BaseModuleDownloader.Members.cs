using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Survival.Windows;
using UnityEngine;

namespace AssetBundleLoader.Old
{
    /// <summary>
    /// What the module downloaders share: the content server's address saved in the prefs, the
    /// device's folders, the progress they report, the values they keep between runs, the content
    /// loader and the manifests of the modules.
    /// </summary>
    public abstract partial class BaseModuleDownloader
    {
        protected const string SERVER_URL_SAVE = "AssetBundles.ServerUrl";
        protected const string FOLDER_NAME = "AssetBundles";
        protected const string CACHE_FOLDER = "/Cache";
        protected const string ERROR_FILE = "errors.json";

        private const string NEXT_LAUNCH_KEY = "AssetBundles.NextLaunchDownload";

        /// <summary>
        /// The messages of the last failed download.
        /// </summary>
        protected static readonly List<string> ErrorMessages = new List<string>();

        [SerializeField] protected ContentLoader contentLoader;
        [SerializeField] protected Manifests manifests;

        protected Action _onDownloadComplete;
        protected Action<ArchiveManager.ArchiveExtractState> NeedOpenNewOrContinue;
        protected int _progress;
        protected int _totalProgress;
        protected long currentBundleSize;
        protected long ArchiveSize;
        protected Thread _logsThread;
        protected volatile bool _logsFlag;

        protected BaseModuleDownloader Instance => this;

        protected static string AppPath => Application.persistentDataPath;

        /// <summary>
        /// Set when a download failed, so the next launch downloads again.
        /// </summary>
        protected static bool NextLaunchDownload
        {
            get => PlayerPrefs.GetInt(NEXT_LAUNCH_KEY) == 1;
            set => PlayerPrefs.SetInt(NEXT_LAUNCH_KEY, value ? 1 : 0);
        }

        /// <summary>
        /// Loads again with the callbacks given before.
        /// </summary>
        public void LoadModules() => LoadModules(null, null, null, null);

        /// <summary>
        /// A value kept under key; the server's address, when none is kept, is the setting's.
        /// </summary>
        public string Load(string key) => PlayerPrefs.GetString(key, key == SERVER_URL_SAVE ? ServerAddresses.GoToServer : "");

        protected T Load<T>(string key) => JsonUtility.FromJson<T>(PlayerPrefs.GetString(key));

        protected void Save(object value, string key) => PlayerPrefs.SetString(key, value as string ?? JsonUtility.ToJson(value));

        protected void OnError() => _onError?.Invoke();

        protected void OnRefresh(Action<int, int> onRefresh) => _onRefresh = onRefresh;

        /// <summary>
        /// Reports the bytes of the bundle being downloaded.
        /// </summary>
        protected void OnLoadingUpdate()
        {
            _progress = (int)currentBundleSize;
            _onRefresh?.Invoke(_progress, _totalProgress);
        }

        /// <summary>
        /// The progress in percent; with a value given, it is that.
        /// </summary>
        protected void InternalRefresh(int progress = -1)
        {
            _totalProgress = 100;
            if (progress >= 0)
                _progress = progress;
        }

        protected void DeleteDownloadingFile(string path)
        {
            if (File.Exists(path))
                File.Delete(path);
        }

        protected void OpenNotEnoughSpacePopup(int size)
        {
            _windowsController.Open<NotEnoughStorageSpaceWindowManager, NotEnoughStorageSpaceWindowManager.Data>(
                new NotEnoughStorageSpaceWindowManager.Data(size));
        }

        /// <summary>
        /// The Java side calls this object's methods by its name: the object takes its class's.
        /// </summary>
        protected void InitReflectionCallback() => gameObject.name = GetType().Name;

        /// <summary>
        /// Logs the progress every second while the logs run.
        /// </summary>
        protected void LogThreadMethod()
        {
            while (_logsFlag)
            {
                Debug.Log($"Modules download: {_progress}/{_totalProgress}");
                Thread.Sleep(1000);
            }
        }

        protected partial class DownloadedBundlesList
        {
            public List<string> downloadedBundles => List ??= new List<string>();

            public string ToJson() => JsonUtility.ToJson(this);
        }
    }

    /// <summary>
    /// Java's download progress of the modules.
    /// </summary>
    [Serializable]
    public class DownloadProgress
    {
        public int downloadProgress;
        public int totalBytesToDownload;
    }

    /// <summary>
    /// The modules' manifests in the order they are downloaded ("name.manifest"), and the tags of
    /// the scenes they hold.
    /// </summary>
    [CreateAssetMenu(menuName = "Data/AssetBundles/Manifests")]
    public class Manifests : ScriptableObject
    {
        [SerializeField] private List<string> _manifests = new List<string>();
        [SerializeField] private List<string> _sceneTags = new List<string>();

        /// <summary>
        /// The first manifest not downloaded yet; ".manifest" alone when every one is.
        /// </summary>
        public string GetNextManifestName(List<string> downloaded)
        {
            foreach (var manifest in _manifests)
                if (!downloaded.Contains(manifest.Replace(".manifest", "")))
                    return manifest;
            return ".manifest";
        }

        public List<string> GetSceneTags() => _sceneTags;
    }

    /// <summary>
    /// The loading screen's content: the archive it waits on, the warning it shows, and the load of
    /// the downloaded content (the bundles kept in the download folder).
    /// </summary>
    public class ContentLoader : MonoBehaviour
    {
        [SerializeField] private UnityEngine.UI.Text _warning;

        public string ArchiveName { get; private set; }
        public string ArchiveSaveKey { get; private set; }
        public Action<ArchiveManager.ArchiveExtractState> ArchiveProgress { get; private set; }

        public void SetArchiveManager(string archiveName, string saveKey, Action<ArchiveManager.ArchiveExtractState> progress)
        {
            ArchiveName = archiveName;
            ArchiveSaveKey = saveKey;
            ArchiveProgress = progress;
        }

        public void SetWarningText(string text) => _warning.text = text;

        public void LoadContent() => FileFinder.AssetBundleUnloader.Load();
    }

    /// <summary>
    /// The object that holds the game's module downloader.
    /// </summary>
    public class Modules
    {
        public static Modules Instance { get; } = new Modules();

        public BaseModuleDownloader ModuleDownloader => UnityEngine.Object.FindObjectOfType<BaseModuleDownloader>();
    }

    /// <summary>
    /// Texts of the loading screen.
    /// </summary>
    public static class Localization
    {
        public static string GetLocaliztionString(string key) => Acme.Localization.Controllers.LocalizationManager.Instance?.GetText(key) ?? key;
    }

    public static class EditorHelper
    {
        public static void Log(string message) => Debug.Log(message);
    }

    /// <summary>
    /// The build's store and version, and the names built from them.
    /// </summary>
    public static class GlobalData
    {
        public static string Store { get; set; } = "GooglePlay";
        public static string GameStore => Store;
        public static string GameVersion => Application.version;
        public static string ArtsPrefix { get; set; } = "arts";
        public const string UpdatedFolderName = "updated";
    }

    public static class DynamicHelper
    {
        public static string RunTimePlatform => Application.platform.ToString();
        public static string DataFolder => Application.persistentDataPath;
    }

    public static class TypeExtension
    {
        /// <summary>
        /// A folder of the platform's data.
        /// </summary>
        public static string PlatformPath(string platform, string folder) => platform + "/" + folder;
    }
}
