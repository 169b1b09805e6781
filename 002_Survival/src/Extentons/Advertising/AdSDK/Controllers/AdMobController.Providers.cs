using Extentons.Advertising.AdSDK.AdMobProviders;

namespace Extentons.Advertising.AdSDK.Controllers
{
    public partial class AdMobController
    {
        /// <summary>
        /// The controller's ad formats are the AdMob providers beside it; AdMob serves no native ads.
        /// </summary>
        public AdMobController()
        {
            _videoAd = new AdMobVideoProvider();
            _interstitalAd = new AdMobInterstitialProvider();
            _bannerAd = new AdMobBannerProvider();
        }
    }
}
