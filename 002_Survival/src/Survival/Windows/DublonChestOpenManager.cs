/*
 * Runs the dublon chest window, where a rewarded video turns the amount chosen on the slider into
 * fuel. Listen wires the blocker and back button to hide the window and sets the slider for the
 * system language. The video button flags the ad, saves the game and plays the video. On a
 * non-failed result the fuel is added, the current drop container is resolved and removed, the
 * screen returns to game state and the window hides.
 */
using Acme.Analytics;
using Acme.Gui.Abstractions;
using Acme.Gui.Signals;
using Advertising.Enums;
using DefaultNamespace;
using DropContainers;
using Installers;
using Statistics.Signals;
using Survival.Controllers;
using Survival.Signals;
using Survival.Views.UIView;
using JetBrains.Annotations;
using Acme.Localization.Controllers;
using AssetBundleLoader.DownloadManager;
using DropContainers.Models;
using Save;
using Survival.Helpers;
using Survival.Windows;

namespace Survival.Windows
{
    public class DublonChestOpenManager : AbstractWindowManager
    {
        [NotNull] private readonly UIDublonChestOpenView _view;
        [NotNull] private readonly Transitions _transitions;
        [NotNull] private readonly AdvertiseShow _advertise;
        [NotNull] private readonly StatisticsInc _statisticsInc;
        [NotNull] private readonly ScreenStateChange _stateChange;
        [NotNull] private readonly StatisticsAdd _statisticsAdd;
        [NotNull] private readonly SaveGameManager _saveGame;
        [NotNull] private readonly UIHudControlsPanel _uiHud;
        [NotNull] private readonly LocalizationManager _localization;
        [NotNull] private readonly DropContainerManager _containerManager;
        [NotNull] private readonly RemoveDropContainer _removeDropContainer;
        
        private bool _isAdvEnable;

        private int _value;

        public override void Listen()
        {
            base.Listen();
            _view.Blocker.Subscribe(delegate { OnClose(); });
            _view.AdvertisementButton.Subscribe(OnVideo);
            _view.BackButton.Subscribe(OnClose);

            var systemLanguage = _localization.SystemLanguage;
            _view.SetSlider(systemLanguage);
        }

        private void OnClose() => Hide();

        private void OnVideo()
        {
            _isAdvEnable = true;
            // The save happens before the ad plays, so it is taken before OnComplete applies any
            // reward.
            _saveGame.Save();
            _advertise.ShowRewardedVideo(OnComplete);
        }

        private void OnComplete(Result advertiseResult)
        {
            if(advertiseResult == Result.Failed)
            {
                return;
            }

            // Only a completion that follows OnVideo, which sets this flag, grants the reward.
            if(!_isAdvEnable)return;
            _value = _view.Slider.Value;
            
            // Amounts of 1 or less add no fuel: a slider value of 1 skips AddFuel, while 3 calls
            // AddFuel(3). The container is removed either way.
            if(_value > 1)
            {
                _uiHud.AddFuel(_value);
            }
            _removeDropContainer.Remove(DropContainerHelper.CreateResult(_containerManager.CurrentContainer));
            _stateChange.Handle(ScreenState.Game);
            Hide();
        }

        [UsedImplicitly]
        public class Transitions
        {
            public readonly OnBack Back;
        }
    }
}
