/*
 * Ties an archive extractor and an archive info manager to one archive, AssetBundles.zip in the
 * download folder, so callers can check, version, size, list, delete and extract it without
 * passing a path. Extraction writes into the extract folder, and its progress reaches whoever
 * registered through Listen.
 */
using System;
using AssetBundleLoader.ArchiveManager;
using Ionic.Zip;

namespace AssetBundleLoader
{
    public class OneArchiveProxyManager
    {
        private readonly IArchiveExtractor _archiveManager;
        private readonly IArchiveInfoManager _archiveInfoManager;

        private string _archivePath;

        /// <summary>
        /// Recomputed on every access, so a change in the directory service's download folder is
        /// picked up.
        /// </summary>
        private string ArchivePath => Constants.PathToDownloadFull(Constants.ArchiveFileName);

        public int CurrentExtracted => _archiveManager.CurrentExtracted;
        public int TotalExtract => _archiveManager.TotalExtract;

        public bool IsArchiveExist()
        {
            var doesArchiveExist = _archiveManager.DoesArchiveExist(ArchivePath);
            return doesArchiveExist;
        }

        public int GetArchiveVersion()
        {
            var archiveVersion = _archiveInfoManager.GetVersion(ArchivePath);
            return archiveVersion;
        }

        public void DeleteArchive()
        {
            _archiveManager.DeleteArchive(ArchivePath);
        }

        public int GetArchiveSize()
        {
            var archiveSize = _archiveInfoManager.GetSize(ArchivePath);
            return archiveSize;
        }

        public void Listen(Action<ArchiveExtractState> extractProgressCallback)
        {
            _archiveManager.Listen(extractProgressCallback);
        }

        public void ExtractFiles(string[] bundlesToExtract)
        {
            _archiveManager.ExtractFiles(ArchivePath, bundlesToExtract, Constants.PathToExtract);
        }

        public ZipEntry[] GetEntriesFromArchive()
        {
            var entries = _archiveInfoManager.GetBundles(ArchivePath);
            return entries;
        }
    }
}
