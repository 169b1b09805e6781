/*
 * On container start, shows an interstitial ad when one is ready and otherwise goes straight on.
 * Either way it ends by sending a run statistic and firing the signal that opens the main screen.
 */
#region
using Acme.Extensions;

using Acme.Gui.Signals;
using Advertising;
using Advertising.Enums;
using DefaultNamespace;
using MainScreen;
using Statistics;
using Zenject;

#endregion

namespace Installers
{
    public class MapStarter : IInitializable
    {
        /// <summary>
        /// Holds the transition signal fired to open the main screen window manager.
        /// </summary>
        public class Transitions
        {
            public readonly OpenSignal<DefaultNamespace.MainScreen.MainScreenWindowManager> Mainscreen;
        }

        private readonly Transitions    _transitions;
        private readonly AdvertiseManager _advertise;
        private readonly AdvertiseShow _advertiseShow;
        private readonly StatisticsManager _statistics;

        public void Initialize()
        {
            ShowInterstitial();
        }

        private void ShowInterstitial()
        {
            if (_advertise.Interstitial.Ready())
                _advertiseShow.Show(Constants.Ads.ADS_INTERSTITIAL, OnShow);
            else
                OpenMainScreen();
        }

        /// <summary>
        /// The ad result is ignored: whatever happened, the next interstitial is requested before
        /// the main screen opens.
        /// </summary>
        private void OnShow(Result result)
        {
            _advertise.Interstitial.Load();
            OpenMainScreen();
        }

        private void OpenMainScreen()
        {
            _statistics.Send("run", "mainscreen");
            _transitions.Mainscreen.Fire();
        }
    }
}
