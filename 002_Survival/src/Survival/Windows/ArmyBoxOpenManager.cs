/*
 * Runs the army box window, where each rewarded video the player watches draws one prize from the
 * army box drop container and counts down from three. When the count reaches zero the container is
 * removed, its data cleared, items saved and the window closed. Show resets the counter and
 * attaches button listeners once through the _isListen guard. OnVideo subscribes OnOpen to the
 * advert's close event just before each video, and UnlistenWindow, reached from OnClose, detaches
 * it all again.
 */
using Acme.Gui.Abstractions;
using Advertising.Enums;
using Boxes;
using Dublons.Signals;
using DefaultNamespace;
using DropContainers.Resource;
using Installers;
using Survival.Signals;
using Survival.Views.UIView;

namespace Survival.Windows
{
    public class ArmyBoxOpenManager : AbstractWindowManager
    {
        private readonly UIArmyBoxOpenView _view;
        private readonly AdvertiseShow _advertise;
        private readonly DublonSignals _dublonSignals;
        private readonly BoxSetting _setting;
        private readonly DropContainersData _dropContainersData;
        private readonly Things.Models.Items _items;
        private readonly AddItemGroup _addItems;
        private readonly RemoveDropContainer _removeDropContainer;
        private readonly DestroyDropContainer _destroyDropContainer;
        private readonly Acme.Gui.Signals.OnBack _onBack;

        /// <summary>
        /// Prizes still to open. Show sets it to 3, and OnOpen lowers it once per video that did
        /// not report NoVideo.
        /// </summary>
        private int _stepOpenPrize;
        private bool _isListen;

        public override void Show()
        {
            base.Show();
            ListenWindow();

            // Clears any OnOpen subscription left from an earlier showing; OnVideo adds it back
            // when a video is requested.
            _advertise.OnClose -= OnOpen;

            _stepOpenPrize = 3;
            _view.OpenPrizeText.text = $"{_stepOpenPrize}";
            // The ad button is clickable only while the dublon value is zero.
            _view.AdButton.interactable = _dublonSignals.GetValue == 0;
        }

        private void ListenWindow()
        {
            // Show can run many times, and this flag stops AddListener from stacking a second copy
            // of each handler on the buttons.
            if(_isListen)
                return;
            _isListen = true;
            
            _view.AdButton.onClick.AddListener(OnVideo);
            _view.DublonButton.onClick.AddListener(_advertise.ShowRewardedVideoo);
            
            _view.CloseButton.onClick.AddListener(OnClose);
        }
        
        public void UnlistenWindow()
        {
            if(!_isListen)
                return;
            _isListen = false;
            
            _advertise.OnClose -= OnOpen;
            
            _view.AdButton.onClick.RemoveAllListeners();
            _view.DublonButton.onClick.RemoveAllListeners();
            
            _view.CloseButton.onClick.RemoveAllListeners();
        }

        private void OnClose()
        {
            _onBack.Dispatch(Name);
            UnlistenWindow();
        }

        private void OnVideo()
        {
            // Removing before adding keeps exactly one subscription, so repeated clicks still give
            // one prize per closed video.
            _advertise.OnClose -= OnOpen;
            _advertise.OnClose += OnOpen;
            _advertise.ShowRewardedVideoo();
        }

        /// <summary>
        /// A watched video opens one prize of the army box (a draw from its container); the last one empties
        /// the box, which goes, and the window closes.
        /// </summary>
        private void OnOpen(Result result)
        {
            if (result.NoVideo())
                return;
            // If Get finds no army box container, ?. passes null as the uid. A null prize is
            // skipped below, yet the count still drops.
            var prize = _dropContainersData.GetRandomPrizeFromContainer(_dropContainersData.Get(DropContainers.TypeDropContainers.ArmyBox)?.Uid);
            if (prize != null)
                _addItems.Sender().AddItem(prize.Item, prize.Quantity).Send();
            // The pre-decrement shows the new value: from 3 the text reads 2, then 1, then 0, and
            // at 0 the box is emptied and the window closes.
            _view.OpenPrizeText.text = $"{--_stepOpenPrize}";
            if (_stepOpenPrize > 0)
                return;
            OnSpaceEnough();
            OnClose();
        }

        private void OnSpaceEnough()
        {
            // The remove signal goes out before the data is cleared, and the destroy signal only
            // after items are saved.
            _removeDropContainer.Dispatch();
            _dropContainersData.Clear();
            _items.SaveItems();
            _destroyDropContainer.Dispatch();
        }

        public override void Listen()
        {
        }
    }
}
