/*
 * View for the timed-reward window. It fills one cell per entry in the time table, with an icon,
 * count and localized day label, and highlights the entry on offer. It also sets up the take
 * button with alert texts for the current and the next prize, and shows or hides the countdown.
 * All data comes from TimeRewardWindowManager, and item icons are resolved through the injected
 * Items catalog.
 */
using System;
using System.Collections.Generic;
using Acme.Localization.Controllers;
using Survival.Controllers;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using Survival.Widgets.UI.Button.Interfaces;
using Things.Models;
using TMPro;
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
    public class TimeRewardWindowView : SlidingWindowPrefab
    {
        [SerializeField] private UISimpleButton _closeButton;
        [SerializeField] private UISwitchButton2 _takeButton;
        [SerializeField] private GameObject _timeBlock;
        [SerializeField] private UnityEngine.UI.Text _timeValue;
        [SerializeField] private TimeRewardCell[] _cells;
        [Inject] private LocalizationManager _localization;
        [Inject] private Items _items;
        [Inject] private DiContainer _di;

        public void Listen(Action onClose)
        {
            _closeButton.Listen(onClose);
        }

        public override void Unlisten()
        {
            base.Unlisten();
        }

        public void Set(List<TimeItemForAdd> items, int timePlace)
        {
            // Indexes _cells by table position, so the prefab needs at least as many cells as the
            // time table has entries.
            for (var i = 0; i < items.Count; i++)
            {
                var cell = _cells[i];
                var itemForAdd = items[i];
                var day = i + 1;
                var icon = _items.Get(itemForAdd.Item.Uid).Icon;
                
                cell.Set(icon, itemForAdd.Item.Num, $"{day} {_localization.Translate(LocalizationTables.Desinitions, "gui.day")}");
                // Example: with timePlace 1, only the second cell (day 2) is enabled.
                cell.SetEnable(day - 1 == timePlace);
                cell.SetMain(itemForAdd.Item.Num > 0);
            }
        }

        public void ListenGetPrize(bool isPrizeReady, int actualTime, Action onTake, List<TimeItemForAdd> items)
        {
            _takeButton.Listen(onTake);
            
            // The caller passes the current prize first and the next prize second.
            var prize = items[0];
            var icon = _items.Get(prize.Item.Uid).Icon;
            var nextPrize = items[1];
            var nextIcon = _items.Get(nextPrize.Item.Uid).Icon;
            // The text key includes the prize index; for example, actualTime 2 reads
            // "rewards.time.get2".
            var textPrize = _localization.Translate(LocalizationTables.Desinitions, $"rewards.time.get{actualTime}");
            var textNextPrize = _localization.Translate(LocalizationTables.Desinitions, "rewards.time.notification");
            Alert.Consumer prizeMassage = alert =>
            {
                alert.AppendText(textPrize);
                alert.SetIcon(icon);
                alert.SetValue($" +{prize.Item.Num}");
            }; 
            Alert.Consumer nextPrizeMassage = alert =>
            {
                alert.AppendText(textNextPrize);
                alert.SetIcon(nextIcon); 
                // The next prize is shown without the plus sign, because it is not granted yet.
                alert.SetValue($" {nextPrize.Item.Num}");
            };
            
            // The ready flag chooses the button's state, and the two consumers fill its alerts.
            _takeButton.Set(isPrizeReady, prizeMassage, nextPrizeMassage);
        }

        public void SetRemainingTime(bool isShowTime, string time)
        {
            // The text is still assigned while the block is hidden.
            _timeBlock.SetActive(isShowTime);
            _timeValue.text = time;
        }
    }
}
