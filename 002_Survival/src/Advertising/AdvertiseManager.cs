/*
 * Once Zenject initializes this manager, it shows the AdMob banner at the bottom of the screen
 * through the injected controller.
 */
using Advertising.Enums;
using Extentons.Advertising.AdSDK.Controllers;
using Extentons.Advertising.AdSDK.Enums;
using UnityEngine;
using Zenject;

namespace Advertising
{
    public partial class AdvertiseManager : IInitializable
    {
        public readonly AdMobController Controller;

        public void Initialize()
        {
            Controller.Banner().Show(BannerPosition.BOTTOM);
        }
    }
}
