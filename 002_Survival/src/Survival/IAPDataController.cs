using Acme.Interfaces;
using DefaultNamespace.Core;

namespace Survival
{
    /// <summary>
    /// Whether the player bought the game free of ads.
    /// </summary>
    public static class IAPDataController
    {
        public static bool IsNoAdsAvailable() => MainInstaller.Resolve<IGetNoAdsStatus>().HasNoAds;
    }
}
