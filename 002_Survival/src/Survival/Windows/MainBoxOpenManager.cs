/*
 * Shows the contents of an opened container as a row of prizes and gives them out one at a time,
 * each release gated by an interstitial ad. Open fills the prize list by pairing the container's
 * stored items with their quantities and sets the step to 1. Show attaches the video and close
 * buttons once per instance. A watched ad grants the prize at step - 1 through the item-adding
 * group, removes it from the view and fires the prize window with an AgainCount of 3; any other ad
 * result re-arms the video button.
 */
using System.Collections.Generic;
using System.Linq;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Advertising.Enums;
using Boxes;
using DefaultNamespace;
using Dublons.Signals;
using DropContainers;
using DropContainers.Models;
using Installers;
using Spreadsheets;
using Statistics.Signals;
using Survival.Controllers;
using Survival.Signals;
using Survival.Utils;
using Survival.Views.UIView;
using Things;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Windows
{
    public class MainBoxOpenManager : AbstractWindowManager, IOpen<Container>
    {
        public class Transitions
        {
            public readonly OnBack Back;
            public readonly OpenSignal<MainBoxPrizeOpenManager, MainBoxPrizeOpenManager.PrizeForMainBox> OpenPrize;
        }
        
        /// <summary>
        /// One prize: a stored item and the quantity at the same index in storage.
        /// </summary>
        private class PrizeItem
        {
            public Item Item;
            public int Count;
        }

        private readonly UIMainBoxOpenView _view;
        private readonly AdvertiseShow _advertise;
        private readonly Transitions _transitions;
        private readonly DublonSignals _dublonSignals;
        private readonly BoxSetting _setting;
        private readonly AddItemGroup _addItems;
        private readonly DestroyDropContainer _destroyDropContainer;
        private readonly RemoveDropContainer _removeDropContainer;
        private readonly StatisticsInc _statisticsInc;

        /// <summary>
        /// A 1-based step; the prize handed out next is _prizeItems[_stepOpenPrize - 1].
        /// </summary>
        private int _stepOpenPrize;
        private List<PrizeItem> _prizeItems;
        private Container _container;
        /// <summary>
        /// Set once the buttons are attached, so later shows skip ShowButtons and no listener is
        /// added twice.
        /// </summary>
        private bool _isListen;
        public override void Show()
        {
            base.Show();
            _view.gameObject.SetActive(true);
            CreateWindow();
        }

        public override void Listen()
        {
        }

        private void ShowButtons()
        {
            _view.ButtonVideo.onClick.AddListener(OnVideo);
            _view.ButtonClose.onClick.AddListener(OnClose);
            _isListen = true;
        }

        private void CreateWindow()
        {
            if (_isListen)
            {
                return;
            }
            ShowButtons();
        }

        private bool IsNewContainer()
        {
            var res = CheckNewContainer.IsNewContainer(_container, _removeDropContainer,  _destroyDropContainer);
            return res;
        }

        /// <summary>
        /// Returns the stored PrizeItem itself, not a copy, so index must lie within _prizeItems.
        /// </summary>
        private PrizeItem CreateItem(int index)
        {
            
            var prizeForBox = _prizeItems[index];
            
            return prizeForBox;
        }

        private void OnClose()
        {
            _signals.Execute<OnBack>();
        }

        public void ListenWindow()
        {
        }

        public void UnlistenWindow()
        {
        }         

        /// <summary>
        /// Every prize image is switched on before the ad, and OnOpen receives the ad's result.
        /// </summary>
        private void OnVideo()
        {
            foreach (var image in _view.ImagePrizes)
            {
                image.gameObject.SetActive(true);
            }
            
            _advertise.Show(AdvertiseType.Interstitial, AdMobID.BoxVideo, OnOpen);
        }

        private void OnOpen(Result result)
        {
            if (result.IsVideo())
            {
                // Passed to the prize window as its AgainCount.
                const int index = 3;
                var itemForGive = CreateItem(_stepOpenPrize - 1);
                OnSpaceEnough(itemForGive, index);

                return;
            }

            const int standardCount = 1;
            // Removing before adding keeps a single OnVideo listener on the video button.
            _view.ButtonVideo.onClick.RemoveListener(OnVideo);
            _view.ButtonVideo.onClick.AddListener(OnVideo);
 
            _view.ButtonBack.onClick.RemoveAllListeners();
            // The title key is built from standardCount, giving TitlePrize1.
            _view.TextPrize.text = LocalizationUtils.LocalizeMainBox($"TitlePrize{standardCount}");
        }

        /// <summary>
        /// The prize goes to the player, the step moves on (the open button goes with the last prize),
        /// and the prize window shows it (with index more openings).
        /// </summary>
        private void OnSpaceEnough(PrizeItem itemForGive, int index)
        {
            var itemForAdd = new ItemForAdd(itemForGive.Item.Id, itemForGive.Count);
            _addItems.Sender().AddItem(itemForAdd.Uid, itemForAdd.Count).Send();
            _view.RemovePrize(0);
            // With two prizes, step 1 becomes 2 and the button stays; the next grant makes it 3
            // and hides it.
            _view.ShowOpenButton(++_stepOpenPrize <= _prizeItems.Count);
            _transitions.OpenPrize.Fire(new MainBoxPrizeOpenManager.PrizeForMainBox(itemForGive.Item, itemForGive.Count, null, itemForAdd) { AgainCount = index });
        }

        private int GetIndexPrize()
        {
            return default;
        }

        /// <summary>
        /// The box's prizes are what it holds, shown in the window; the first step opens the first.
        /// </summary>
        public void Open(Container value)
        {
            _container = value;
            var items = value.GetItemsFromStorage();
            // Quantity is read at each item's index, so it needs at least as many entries as
            // Items.
            _prizeItems = items.Items.Select((item, i) => new PrizeItem { Item = item, Count = items.Quantity[i] }).ToList();
            _stepOpenPrize = 1;
            _view.ClearPrizes();
            foreach (var prize in _prizeItems)
                _view.AddPrizeForShow(prize.Item, prize.Count);
        }
    }
}
