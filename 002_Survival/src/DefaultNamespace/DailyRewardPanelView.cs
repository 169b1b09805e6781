/*
 * Lists the reward cells found under the panel and shows one tab's prizes in them. Awake collects
 * the cells once. Set marks the days already taken, writes the tab's items into the cells and
 * highlights the tab, and ListenGetPrize frames the next day's cell and hooks the take button. The
 * other methods switch between the main, loading, no-connection and waiting blocks.
 */
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Acme.Localization.Controllers;
using Survival.Controllers;
using Survival.Models;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace DefaultNamespace
{
    public class DailyRewardPanelView : AbstractPanel
    {
        [SerializeField] private GameObject _loadingBlock;
        [SerializeField] private GameObject _mainBlock;
        [SerializeField] private GameObject _noInetBlock;
        [SerializeField] private UISimpleButton[] _tabs;

        [SerializeField] private GameObject _timeWaitBlock;
        [SerializeField] private Text _remainingTimeText;
        [SerializeField] private GameObject _takeRewardButtonBlock;
        [SerializeField] private UISimpleButton _takeRewardButton;

        [Inject] private LocalizationManager _localization;
        [Inject] private Things.Models.Items _items;

        /// <summary>
        /// Filled in Awake in GetComponentsInChildren order, so a cell's position is the zero-based
        /// day index that Set and ListenGetPrize compare with actualDay; before Awake it is null,
        /// which GetCellsCount reports as 0.
        /// </summary>
        private List<DailyRewardCell> _cells;

        public int GetCellsCount() => _cells?.Count ?? 0;

        private void Awake()
        {
            var cells = GetComponentsInChildren<DailyRewardCell>();
            _cells = new List<DailyRewardCell>();

            for (var i = 0; i < cells.Length; i++)
            {
                var r = cells[i];
                _cells.Add(r);
            }
        }

        public void Set(int tab, List<ItemForAdd> items, int actualDay)
        {
            _tabs[tab].SetEnable(false);

            for (var i = 0; i < _cells.Count; i++)
            {
                // actualDay counts the prizes already taken: with actualDay 2, cells 0 and 1 are
                // faded and ticked, and cells 2 onward are enabled.
                if (i >= actualDay)
                {
                    _cells[i].SetEnable(true);
                }
                else
                {
                    _cells[i].SetEnable(false);
                    _cells[i].SetChecked(true);
                }
            }


            if (items == null)
            {
                return;
            }

            // Cells beyond items.Count keep the state from the loop above. Cells that get an item
            // are Set, which fades them again and clears their ticks.
            int cellCounts = _cells.Count;

            for (var i = 0; i < cellCounts; i++)
            {
                if (i >= items.Count)
                {
                    continue;
                }

                var t = items[i];

                if (tab == 0)
                {
                    _cells[i].Set(_items.Get(t.Uid), t.Count);
                }

                if (tab == 1)
                {
                    _cells[i].Set(_items.Get(t.Uid), t.Count);
                    _cells[i].SetHint(_localization.Localize(_items.Get(t.Uid).Name));
                }

                // On tab 1, a cell whose item has this prefab is enabled again after Set faded it.
                if (t.Prefab == "weapon515" && tab == 1)
                {
                    _cells[i].SetEnable(true);
                }
            }

            // Only reached when items is not null; on the early return, the tab disabled at the
            // start stays disabled.
            for (var i = 0; i < _tabs.Length; i++)
            {
                _tabs[i].SetEnable(i == tab);
            }
        }

        public void ListenGetPrize(bool isPrizeReady, int tab, int actualDay, System.Action onGet)
        {
            if (isPrizeReady)
            {
                for (var i = 0; i < _cells.Count; i++)
                {
                    // actualDay, the number of prizes taken, is also the zero-based index of the
                    // next prize's cell, so only that cell shows its _ramka.
                    _cells[i].SetMain(i == actualDay);
                }

                _takeRewardButton.Listen(onGet);
            }
        }

        public void Listen(System.Action<int> onTab)
        {
            for (int i = 0; i < _tabs.Length; i++)
            {
                // A for loop shares i across iterations, so each lambda captures its own copy;
                // without it, every tab would report _tabs.Length.
                int j = i;
                _tabs[i].Listen(() => onTab(j));
            }
        }

        public override void Unlisten()
        {
            foreach (var t in _tabs)
                t.Unlisten();
            
            foreach (var t in _cells)
                t.Unlisten();
        }

        public void ShowLoading(bool isShow)
        {
            _mainBlock.SetActive(!isShow);
            _loadingBlock.SetActive(isShow);
        }

        public void ShowNoInet()
        {
            _noInetBlock.SetActive(true);
            _mainBlock.SetActive(false);
        }

        /// <summary>
        /// When this is called with only isShow, time arrives as null, and null is written to the
        /// text.
        /// </summary>
        public void SetRemainingTime(bool isShow, [System.Runtime.InteropServices.Optional] string time)
        {
            _timeWaitBlock.gameObject.SetActive(isShow);
            _takeRewardButtonBlock.SetActive(!isShow);

            _remainingTimeText.text = time;
        }
    }
}
