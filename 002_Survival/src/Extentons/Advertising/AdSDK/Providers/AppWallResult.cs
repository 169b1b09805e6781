using Extentons.Advertising.AdSDK.Enums;

namespace Extentons.Advertising.AdSDK.Providers
{
    /// <summary>
    /// The answer of AdMobController.ShowAppwall: how the preload and the show went.
    /// </summary>
    public class AppWallResult
    {
        public AdState Preload;
        public AdState Status;
    }
}
