using UnityEngine;

namespace AssetBundleLoader
{
    /// <summary>
    /// CurrentExtracted divided by TotalExtract gives the progress, for example 30 of 120 files is
    /// 25 percent. Check for a TotalExtract of zero before dividing.
    /// </summary>
    public interface IArchiveExtractor
    {
        /// <summary>
        /// Get the total amount of files extracted
        /// </summary>
        int CurrentExtracted { get; }

        /// <summary>
        /// Get the total amount of files in the archive
        /// </summary>
        int TotalExtract { get; }

        /// <summary>
        /// Extract all contents of an archive to an extract path
        /// </summary>
        /// <param name="archivePath">Full path of archive</param>
        /// <param name="extractDirectory">Full path of extraction target</param>
		void ExtractAll(string archivePath, string extractDirectory);

        /// <summary>
        /// Extract one file from an archive
        /// </summary>
        /// <param name="archivePath">Full path of archive</param>
        /// <param name="fileName">File name to extract</param>
        /// <param name="extractDirectory">Full path of extraction target</param>
		bool ExtractFile(string archivePath, string fileName, string extractDirectory);

        /// <summary>
        /// Extract a set of files from an archive
        /// </summary>
        /// <param name="archivePath">Full path of archive</param>
        /// <param name="fileNames">List of file name to extract</param>
        /// <param name="extractDirectory">Full path of extraction target</param>
		void ExtractFiles(string archivePath, string[] fileNames, string extractDirectory);

		/// <summary>
		/// Takes the callback for ArchiveExtractState updates. Nothing here says whether it
		/// replaces an earlier callback or is added to it.
		/// </summary>
		void Listen(System.Action<AssetBundleLoader.ArchiveManager.ArchiveExtractState> extractProgressCallback);

		bool DoesArchiveExist(string archivePath) => System.IO.File.Exists(archivePath);

		void DeleteArchive(string archivePath) => System.IO.File.Delete(archivePath);
    }
}
