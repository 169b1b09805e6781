/*
 * Runs the double reward window for a drop container. Open stores the container; the video button
 * plays a rewarded ad and the close button leaves. When the ad ends without failing, the
 * container's item group is added to the player, a backpack interstitial and an analytics event
 * follow, and the window closes. Closing clears the manager's current container and returns the
 * screen to game state.
 */
using System;
using Acme.Analytics;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Advertising.Enums;
using DefaultNamespace;
using DropContainers;
using DropContainers.Models;
using Installers;
using Statistics.Signals;
using Survival.Helpers;
using Survival.Signals;
using Survival.Views.UIView;
using JetBrains.Annotations;

namespace Survival.Windows
{
    public class DoubleRewardManager : AbstractWindowManager, IOpen<Container>
    {
        [NotNull] private readonly UIDoubleRewardView _view;
        [NotNull] private readonly StatisticsInc _statisticsInc;
        [NotNull] private readonly InterstitialController _interstitialController;
        [NotNull] private readonly Transitions _transitions;
        [NotNull] private readonly ScreenStateChange _stateChange;
        [NotNull] private readonly AnalyticsManager _analytics;
        [NotNull] private readonly DropContainerManager _containerManager;
        [NotNull] private readonly AdvertiseShow _advertise;
        [NotNull] private readonly AddItemGroup _addItem;
        [NotNull] private readonly TestAdvSwitch _advSwitch;
        [CanBeNull] private Container _container;

        public override void Listen()
        {
            _view.Listen(OnVideo, OnClose);
        }

        public void Open(Container container)
        {
            _container = container;
        }

        private void OnVideo()
        {
            // The ad state comes from the callback of _advSwitch.Check and is passed on to the
            // rewarded video.
            _advSwitch.Check(advState => _advertise.ShowRewardedVideo(OnComplete, advState));
        }

        private void OnComplete(Result advertiseResult)
        {
            // Only Result.Failed stops here and leaves the window open; every other result grants
            // the reward.
            if(advertiseResult == Result.Failed)
            {
                return;
            }

            var fields = new AnalyticsFields
            {
                Event = "show_double_reward"
            };

            DropContainerHelper.CreateResult(_container);

            _addItem.Handle(
                new GroupItems().AddGroup(_container.ItemsGroup.Group, _container.ItemsGroup.Items));
            _interstitialController.ShowInBackpack();
            _analytics.SendEvent(fields);
            CloseWindow();
        }

        private void OnClose()
        {
            CloseWindow();
        }

        private void CloseWindow()
        {
            // Both the close button and a completed reward end here.
            _containerManager.CurrentContainer = null;
            _stateChange.Fire(ScreenState.Game);
        }

        public class Transitions
        {
            public readonly OnBack Back;
        }
    }
}
