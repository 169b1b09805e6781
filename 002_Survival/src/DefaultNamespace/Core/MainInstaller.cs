using System.Collections;
using AssetBundleLoader.BundleDownloader;
using Zenject;

namespace DefaultNamespace.Core
{
    /// <summary>
    /// Hands out the services the program's container holds, to code that isn't injected.
    /// </summary>
    public static class MainInstaller
    {
        public static T Resolve<T>() => ProjectContext.Instance.Container.Resolve<T>();
    }

    /// <summary>
    /// Runs a routine; the context it gives back tells whether the routine failed.
    /// </summary>
    public interface ICoroutineStarter
    {
        DownloadContext Start(IEnumerator routine);
    }

    /// <summary>
    /// Downloads one bundle as its context says.
    /// </summary>
    public interface IBundleDownloader
    {
        IEnumerator DownloadBundle(BundleDownloaderContext context);
    }

    public enum ProjectTypes
    {
        Others,
        Realistic,
        CasualRealistic
    }

    /// <summary>
    /// The kind of project this build is; its bundles sit in the folder of that kind.
    /// </summary>
    public static class CoreDataRequestor
    {
        public static ProjectTypes ProjectType { get; set; }

        public static ProjectTypes GetProjectType() => ProjectType;
    }
}
