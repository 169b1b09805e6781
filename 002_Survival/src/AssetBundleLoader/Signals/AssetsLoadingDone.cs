using Survival.Signals;

namespace AssetBundleLoader.Signals
{
    /// <summary>
    /// The downloaded bundles' assets have all been loaded.
    /// </summary>
    public class AssetsLoadingDone : Signal
    {
    }
}
