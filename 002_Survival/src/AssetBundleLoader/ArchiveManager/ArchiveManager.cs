using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AssetBundleLoader.DownloadManager;
using AssetBundleLoader.Old;
using AssetBundleLoader.SpaceManager;
using Ionic.Zip;
using UnityEngine;

namespace AssetBundleLoader.ArchiveManager
{
    /// <summary>
    /// The downloaded archive of asset bundles: unpacks it into the extract folder (once per
    /// archive), reads the pack's file list it holds and loads its bundles into BundlesManager.
    /// </summary>
    public class ArchiveManager
    {
        private const string EXTRACTED_KEY = "AssetBundles.Extracted";

        private readonly Dictionary<string, string> _pairs = new Dictionary<string, string>();
        private BundleJsonList _packInfo;

        private static string ArchivePath => Constants.PathToDownloadFull(Constants.ArchiveFileName);

        /// <summary>
        /// The archive is known by its size and time; unpacked once, it is not unpacked again.
        /// </summary>
        private static string ArchiveStamp => new FileInfo(ArchivePath).Length + "." + File.GetLastWriteTimeUtc(ArchivePath).Ticks;

        public bool Error { get; private set; }

        /// <summary>
        /// Unpacks the archive when it is downloaded, else downloads it.
        /// </summary>
        public static void OpenNextArchive(Action download, Action extract)
        {
            if (File.Exists(ArchivePath))
                extract();
            else
                download();
        }

        public string[] ToDownload { get; private set; } = new string[0];

        /// <summary>
        /// Item1: this archive is unpacked already; Item2: there is an archive to check.
        /// </summary>
        public Task<(bool, bool)> IsCachedAsync()
        {
            var exists = File.Exists(ArchivePath);
            return Task.FromResult((exists && Directory.Exists(Constants.PathToExtract) && PlayerPrefs.GetString(EXTRACTED_KEY) == ArchiveStamp, exists));
        }

        public void StartExtract(Action<ArchiveExtractState> extractProgressCallback)
        {
            Extract();
            extractProgressCallback?.Invoke(Error ? ArchiveExtractState.Error : ArchiveExtractState.ExtractDone);
        }

        public Task<(BundleJsonList, bool)> LoadPackInfoFromArchive(int id)
        {
            var path = Constants.PathToExtractFull(Constants.JsonFileName);
            _packInfo = File.Exists(path) ? JsonUtility.FromJson<BundleJsonList>(File.ReadAllText(path)) : null;
            return Task.FromResult((_packInfo, _packInfo?.JsonList != null));
        }

        /// <summary>
        /// The listed files the archive brought; those it lacks are left in ToDownload.
        /// </summary>
        public Task<(string[], bool)> GetCashedFilesAsync()
        {
            if (_packInfo?.JsonList == null)
                return Task.FromResult((new string[0], false));

            ToDownload = _packInfo.JsonList.Select(x => x.Name).Where(x => !File.Exists(Constants.PathToExtractFull(x))).ToArray();
            return Task.FromResult((_packInfo.JsonList.Select(x => x.Name).Except(ToDownload).ToArray(), true));
        }

        public Task<bool> CheckSizeOfArchive() =>
            Task.FromResult(!File.Exists(ArchivePath) || SpaceController.IsSpaceEnough((int)(new FileInfo(ArchivePath).Length / (1024 * 1024))));

        /// <summary>
        /// Pairs each unpacked bundle's name with its file.
        /// </summary>
        public bool GetInfoFromPairs()
        {
            _pairs.Clear();
            if (Directory.Exists(Constants.PathToExtract))
                foreach (var file in Directory.GetFiles(Constants.PathToExtract, "*.unity3d", SearchOption.AllDirectories))
                    _pairs[Path.GetFileNameWithoutExtension(file)] = file;
            return true;
        }

        /// <summary>
        /// Unpacks a downloaded archive not unpacked yet, then loads every bundle; false when the
        /// archive or a bundle fails.
        /// </summary>
        public Task<bool> IndexationResources()
        {
            if (File.Exists(ArchivePath) && !IsCachedAsync().Result.Item1)
                Extract();

            GetInfoFromPairs();
            var loaded = !Error;
            foreach (var pair in _pairs)
            {
                if (BundlesManager.Bundles.TryGetValue(pair.Key, out var bundle) && bundle != null)
                    continue;

                BundlesManager.Bundles[pair.Key] = bundle = AssetBundle.LoadFromFile(pair.Value);
                loaded &= bundle != null;
            }
            return Task.FromResult(loaded);
        }

        private void Extract()
        {
            try
            {
                using (var zip = ZipFile.Read(ArchivePath))
                    zip.ExtractAll(Constants.PathToExtract, ExtractExistingFileAction.OverwriteSilently);
                PlayerPrefs.SetString(EXTRACTED_KEY, ArchiveStamp);
                Error = false;
            }
            catch (Exception e)
            {
                Debug.LogWarning("Extract failed: " + e.Message);
                Error = true;
            }
        }
    }
}
