/*
 * Prize popup that shows one prize's name and lets the player close it or open it again. The
 * shared PrizeForMainBox carries a mutable AgainCount: closing at 0 or below goes back, while a
 * positive count is decremented and the window unlistens its own signal instead.
 */
using System;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Things.Models;
using UnityEngine;
using Survival.Controllers;
using Survival.Views.UIView;

namespace Survival.Windows
{
    public class MainBoxPrizeOpenManager : AbstractWindowManager, IOpen<MainBoxPrizeOpenManager.PrizeForMainBox>, IPopUp
    {
        public class PrizeForMainBox
        {
            /// <summary>
            /// Mutable, unlike the other fields; OnClose counts it down.
            /// </summary>
            public int AgainCount;
            public readonly Item Item;
            public readonly int Count;
            public readonly Action OnClose;
            public readonly ItemForAdd ItemForAdd;

            public PrizeForMainBox(Item item, int count, Action onClose, ItemForAdd itemForAdd)
            {
                Item = item;
                Count = count;
                OnClose = onClose;
                ItemForAdd = itemForAdd;
            }
        }

        private readonly UIMainBoxPrizeOpen _view;
        private readonly OnBack _onBack;
        private PrizeForMainBox _prize;
        
        public override void Listen()
        {
            _view.ButtonClose.onClick.AddListener(OnClose);
            _view.ButtonCancel.onClick.AddListener(OnAgain);
        }

        private void OnClose()
        {
            _view.ButtonClose.onClick.RemoveListener(OnClose);
            _view.ButtonCancel.onClick.RemoveListener(OnAgain);
            
            // With AgainCount 1, a close drops it to 0 and disables the cancel button; the next
            // close goes back.
            if (_prize.AgainCount <= 0)
            {
                _signals.Execute(_onBack);
                return;
            }
            
            --_prize.AgainCount;
            _view.ButtonCancel.interactable = _prize.AgainCount > 0;
            _signals.GetSignal(this).Unlisten();
        }

        /// <summary>
        /// Detaches both handlers, then reopens this window with the same prize object, so its
        /// AgainCount carries over.
        /// </summary>
        private void OnAgain()
        {
            _view.ButtonClose.onClick.RemoveListener(OnClose);
            _view.ButtonCancel.onClick.RemoveListener(OnAgain);
            _signals.Execute(this, _prize);
        }

        /// <summary>
        /// Only stores the prize and shows its name; the button listeners come from Listen.
        /// </summary>
        public void Open(PrizeForMainBox value)
        {
            _prize = value;
            _view.TextName.text = _prize.Item.Name;
        }
    }
}
