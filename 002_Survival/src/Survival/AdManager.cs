using Advertising;
using DefaultNamespace.Core;

namespace Survival
{
    /// <summary>
    /// Whether a rewarded video is ready to show.
    /// </summary>
    public static class AdManager
    {
        public static bool IsReady() => MainInstaller.Resolve<AdvertiseManager>().IsVideoReady();
    }
}
