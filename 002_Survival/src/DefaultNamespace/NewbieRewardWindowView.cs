/*
 * Shows a fixed row of serialized reward cells in a sliding window, one cell per day. Set fills
 * each cell from the item list and marks past days as ticked, the current day as framed and later
 * days as faded. ListenGetPrize arms the take switch when a prize is ready. The other methods
 * toggle the main, loading, no-connection and next-time blocks.
 */
using System.Collections.Generic;
using Acme.Localization.Controllers;
using UnityEngine;
using Survival.Controllers;
using Survival.Widgets.UI.Button;
using Survival.Widgets.UI.Button.Interfaces;
using Things.Models;
using UnityEngine.UI;
using Zenject;
using Survival.Views.UIView;

namespace DefaultNamespace
{
    public class NewbieRewardWindowView : SlidingWindowPrefab
    {
        [SerializeField] private Text _timeValue;
        [SerializeField] private UISimpleButton _closeButton;
        [SerializeField] private UISwitchButton2 _takeButton;

        [SerializeField] private UISimpleButton _retryButton;

        [SerializeField] private GameObject _main;
        [SerializeField] private GameObject _loading;
        [SerializeField] private GameObject _noInet;
        [SerializeField] private GameObject _nextTimeBlock;

        [SerializeField] private DailyRewardCell[] _cells;

        [Inject] private LocalizationManager _localization;
        [Inject] private Items _items;
        [Inject] private DiContainer _di;

        public void Listen(System.Action onClose, System.Action onRetry)
        {
            _closeButton.Listen(onClose);
            _retryButton.Listen(onRetry);
        }

        public override void Unlisten()
        {
            _takeButton.Set(false);
            _retryButton.Unlisten();
        }

        public void ShowLoading(bool isShow)
        {
            _main.SetActive(!isShow);
            _loading.SetActive(isShow);
            // The no-connection block is hidden only when loading starts, so a retry replaces it
            // with the loading block; ShowNoInet leaves the loading block as it is.
            if (isShow)
                _noInet.SetActive(false);
        }

        public void ShowNoInet()
        {
            _noInet.SetActive(true);
            _main.SetActive(false);
        }

        public void Set(List<ItemForAdd> items, int actualDay)
        {
            // Indexes items by cell, so items needs at least _cells.Length entries. Each cell's
            // Set starts it faded and unmarked; with actualDay 1, cell 0 is ticked, cell 1 is
            // framed and cells 2 onward are disabled.
            for (var i = 0; i < _cells.Length; i++)
            {
                _cells[i].Set(_items.Get(items[i].Uid), items[i].Count);
                if (actualDay == i)
                    _cells[i].SetMain(true);

                if (actualDay < i)
                    _cells[i].SetEnable(false);

                if (actualDay > i)
                    _cells[i].SetChecked(true);
            }
        }

        public void ListenGetPrize(bool isPrizeReady, int actualDay, System.Action onTake, List<ItemForAdd> items)
        {
            if (isPrizeReady)
            {
                _takeButton.SetTimeSlider(actualDay);
                _takeButton.Set(true);

                _takeButton.Listen(onTake);
            }

            // Runs whether or not a prize is ready, leaving _ramka visible only on the actualDay
            // cell.
            for (var i = 0; i < _cells.Length; i++)
            {
                _cells[i].SetMain(i == actualDay);
            }
        }

        public void SetRemainingTime(bool isShowTime, string time)
        {
            _timeValue.text = time;
            // The time text and the next-time block are shown or hidden together.
            _timeValue.gameObject.SetActive(isShowTime);
            _nextTimeBlock.gameObject.SetActive(isShowTime);
        }
    }
}
