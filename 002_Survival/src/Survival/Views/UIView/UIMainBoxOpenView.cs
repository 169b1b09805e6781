/*
 * Shows a box's open and close buttons and a row of prize slots. A controller attaches callbacks
 * with ListenWindow and removes them with Unlisten, which also runs the base class's unlisten.
 * Prize slots are created from a prefab under _layout and tracked in _prizes. That list is created
 * on first use by whichever of ClearPrizes, AddPrizeForShow or ImagePrizes runs first. RemovePrize
 * and ClearPrizes destroy the slots' game objects and drop them from the list.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Survival.Widgets.UI.Button;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIView
{
    public class UIMainBoxOpenView : AbstractWindowPrefab
    {
        [SerializeField]
        private UISimpleButton[] _close;

        [Header("Buttons")]
        [SerializeField]
        private UISimpleButton _open;

        [SerializeField]
        private GameObject _forVideo;

        [SerializeField]
        private GameObject _forCoins;

        [SerializeField]
        private GameObject _forFree;

        [SerializeField]
        private Text _textVideoShow;

        [SerializeField]
        private Text _textBoxRenew;

        [SerializeField]
        private Text _cost;

        [Header("PRIZES")]
        [SerializeField]
        private UIUpgradableResultSlot _prefabItemSlot;

        [SerializeField]
        private Transform _layout;
        
        
        
        private int _framePause;

        private List<UIUpgradableResultSlot> _prizes;

        /// <summary>
        /// Every close button gets the same callback, so any of them closes the window.
        /// </summary>
        public void ListenWindow(Action onClose, Action onOpen)
        {
            foreach (var close in _close)
                close.Listen(onClose);
            _open.Listen(onOpen);
        }

        public void ClearPrizes()
        {
            if (_prizes == null)
                _prizes = new List<UIUpgradableResultSlot>();
            foreach (var prize in _prizes)
                Destroy(prize.gameObject);
            _prizes.Clear();
        }

        /// <summary>
        /// Worked cases: forCoins true and cost 50 shows the coin face with "50". Forcoins true and
        /// cost 0 shows the free face. Forcoins false shows the video face whatever the cost. The
        /// cost text is written in every case.
        /// </summary>
        public void SetCoinsButton(bool forCoins, int cost = 0)
        {
            // For coins the box costs its price, or opens free when it costs nothing; else a video.
            _forCoins.SetActive(forCoins && cost > 0);
            _forFree.SetActive(forCoins && cost <= 0);
            _forVideo.SetActive(!forCoins);
            _cost.text = cost.ToString();
        }

        public void ShowOpenButton(bool show)
        {
            _open.gameObject.SetActive(show);
        }

        /// <summary>
        /// Each call adds one slot at the end of _layout, so the order on screen and the order in
        /// _prizes both follow the call order.
        /// </summary>
        public void AddPrizeForShow(Item item, int count)
        {
            if (_prizes == null)
                _prizes = new List<UIUpgradableResultSlot>();
            var slot = Instantiate(_prefabItemSlot, _layout);
            slot.Set(item.Icon, count);
            _prizes.Add(slot);
        }

        /// <summary>
        /// The index must point into the slots added since the last clear. The slot is destroyed
        /// and the slots after it shift down by one.
        /// </summary>
        public void RemovePrize(int index)
        {
            Destroy(_prizes[index].gameObject);
            _prizes.RemoveAt(index);
        }

        public void UnlistenWindow()
        {
            foreach (var close in _close)
                close.Unlisten();
            _open.Unlisten();
        }

        public override void Unlisten()
        {
            UnlistenWindow();
            base.Unlisten();
        }

        /// <summary>
        /// The open button (the video's face), the first and the last close button, the video's text and the
        /// prizes shown, as the box window uses them.
        /// </summary>
        public Button ButtonVideo => _open.Button;

        public Button ButtonClose => _close[0].Button;

        /// <summary>
        /// With a single close button this is the same button as ButtonClose.
        /// </summary>
        public Button ButtonBack => _close[_close.Length - 1].Button;

        public Text TextPrize => _textVideoShow;

        public List<UIUpgradableResultSlot> ImagePrizes => _prizes ??= new List<UIUpgradableResultSlot>();
    }
}
