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

        /// <summary>
        /// The version written in the archive's comment, 0 when it has none.
        /// </summary>
        int GetVersion(string archivePath)
        {
            using (var zip = ZipFile.Read(archivePath))
                return int.TryParse(zip.Comment, out var version) ? version : 0;
        }

        /// <summary>
        /// The archive's size in bytes.
        /// </summary>
        int GetSize(string archivePath) => (int)new System.IO.FileInfo(archivePath).Length;

        /// <summary>
        /// The entries that are asset bundles.
        /// </summary>
        ZipEntry[] GetBundles(string archivePath) =>
            System.Array.FindAll(GetEntries(archivePath), x => x.FileName.EndsWith(".unity3d"));
    }
}
