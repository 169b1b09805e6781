using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization;
using Acme.Localization.Controllers;
using AdvancedShop.Offers.Things.TryRemove;
using Advertising.Enums;
using DefaultNamespace;
using DropContainers;
using DropContainers.Models;
using Installers;
using Statistics.Signals;
using Survival;
using Survival.Signals;
using Survival.Views.UIPanels;
using Things.Models;
using UnityEngine;

namespace Survival.Windows.Panels
{
    public class DropContainerManagerClosed : IBackpack, IPanel
    {
        public class Transitions
        {
            public readonly OnBack Back;
            public readonly OpenSignal<BackpackManager, string> Backpack;
        }

        #region Fields

        private readonly UIDropContainerClosedPanel _view;
        private readonly DropContainerManager _containerManager;
        private readonly LocalizationManager _localization;
        private readonly Transitions _transitions;
        private readonly AdvertiseShow _advertise;
        private readonly TryRemoveItems _tryRemoveItems;
        private readonly RemoveItem _removeItem;
        private readonly Items _items;
        private readonly StatisticsInc _statisticsInc;

        private Container _current;
        private bool _isEnoughToBreak;
        private bool _isAdvEnable;

        #endregion

        #region Implementation

        public string Uid => GetType().Name;

        #endregion

        #region IPanel

        public void Attach (Transform parent)
        {
        }

        public void Detach () { }

        #endregion

        #region IWindow

        public void Listen ()
        {
            _current = _containerManager[_containerManager.CurrentId];
            _isEnoughToBreak = _current.IsReadyToOpen();
            DropContainerStorage storage = ((DropContainerStorage)_current.CurrentStorageOnWaiting);

            bool remove = storage.IsSpecial;
            string inner = string.Empty;
            if(remove)
            {
                remove = !Character.Instance.Bag.HaveItemWithHash(storage.Id);
                if (remove)
                    inner = storage.Id;
            }
            if(!remove)
#if UNITY_EDITOR || UNITY_ANDROID
            _view.Text.Row(_localization.GetText($"82"));
#else
            _view.Text.Row(_localization.GetText($"80"));
#endif
            else
                _view.Text.Row(_removeItem.GetVideoText(inner));
            remove = _tryRemoveItems.IsEnoughTry(storage.ItemsReward);
            _isAdvEnable = remove;
            if (remove)
            {
                _view.BreakShell.onClick.AddListener(OnBreakAxe);
            }
            else
            {
                _view.BreakShell.onClick.AddListener(OnBreakVideo);
            }
            _view.TextBtnBreak.text = _localization.GetText(remove ? "84" : "81");
        }

        public void Unlisten ()
        {
            _view.BreakShell.onClick.RemoveAllListeners();
        }

        #endregion

        #region Private methods
        private void OnBreakVideo()
        {
            _advertise.ShowVideo(nameof(OnBreakVideo), OnOpen);
        }
        private void OnBreakAxe()
        {
            _items.TryAdd(Constant.Inventory.TryRemoveSubjects, Constant.GameConfig.Axe, -1, 0);
            OnOpenForAxe();
        }
        private void OnOpenForAxe()
        {
            _containerManager.IsConfirmed = true;
            _statisticsInc.Inc(Constant.Statistics.ContainerOpen, 1);
            
            _statisticsInc.Inc(Constant.Statistics.ConsumableTimesWatching, 1);
            _containerManager.IsForceWin = true;
        }

        private void OnOpen(Result advertiseResult)
        {
            _containerManager.IsConfirmed = advertiseResult == Result.FullWatched;
            
            _statisticsInc.Inc(Constant.Statistics.ContainerOpen, 1);
            
            _statisticsInc.Inc(Constant.Statistics.ConsumableTimesWatching, 1);
        }
        #endregion
    }
}
