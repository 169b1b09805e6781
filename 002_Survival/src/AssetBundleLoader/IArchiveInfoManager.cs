using Ionic.Zip;

namespace AssetBundleLoader
{
    /// <summary>
    /// Provides information about archives.
    /// </summary>
    public interface IArchiveInfoManager
    {
        /// <summary>
        /// Get the list of entries available in the archive.
        /// </summary>
        /// <param name="archivePath">Full path of the archive.</param>
        ZipEntry[] GetEntries(string archivePath);
    }
}
