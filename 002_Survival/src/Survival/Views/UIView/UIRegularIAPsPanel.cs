/*
 * Builds the regular purchase panel: one cell per bank good, plus one rewarded-video cell, all
 * under a single container. SetRecipes instantiates the cells through the DI container, then pairs
 * each cell with its store item and good by id. Clicks and app pause or focus changes are
 * forwarded to the delegates stored by Listen. VideoCell exists only after SetRecipes, so
 * Unlisten, SetRestoreBonus and SetTimer rely on it having run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Gui.Abstractions;
using Acme.Localization.Controllers;
using Acme.Market;
using Zenject;
using Survival.Controllers;
using Survival.Widgets.UI.Cells_Controllers;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Survival.Views.UIView
{
    public class UIRegularIAPsPanel : AbstractPanel
    {
        [SerializeField] private UIRegularIAPCell _iapPrefab;
        [SerializeField] private UIVideoCell _videoPrefab;

        [SerializeField] private Transform _iapContainer;

        [Inject] private readonly LocalizationManager _localization;
        [Inject] private readonly DiContainer _container;
        [Inject] private readonly MarketController _marketController;

        private List<UIRegularIAPCell> _iaps = new List<UIRegularIAPCell>();

        public UIVideoCell VideoCell;
        private Action<Goods> _onBuy;
        private Action _onVideo;
        private Action<bool> _onPause;

        /// <summary>
        /// Must be called before any cell is clicked, because OnBuyButton and OnVideoClick invoke
        /// the stored delegates without a null check.
        /// </summary>
        public void Listen(Action<Goods> onBuy, Action onVideo, Action<bool> onPause)
        {
            _onBuy = onBuy;
            _onVideo = onVideo;
            _onPause = onPause;
        }

        public override void Unlisten()
        {
            _onBuy = null;
            _onVideo = null;
            _onPause = null;

            VideoCell.Pause(false);
        }

        public void SetRecipes(List<Goods> goodList, List<IAPItem> iapItemList)
        {
            // Keeps goods whose type lies between BankTiny and BankBig inclusive, using the enum's
            // declared order.
            var goods = goodList
                .Where(item => item.Item.Type >= IAPsType.BankTiny && item.Item.Type <= IAPsType.BankBig)
                .ToList();

            goods.ForEach(CreateIap);

            // Requires at least one good of _type, since First throws otherwise. Call SetType
            // beforehand for another type to take effect.
            CreateVideoCell(goodList.First(
                good => good.Item.Type == _type).GetReward(1));

            // Each cell needs a matching IAPItem by Id and a Goods by Uid, because InitIap reads
            // the item's price directly.
            foreach (var cell in _iaps)
                InitIap(cell, iapItemList.Find(item => item.Id == cell.ID), goodList.Find(item => item.Uid == cell.ID));
        }

        private void OnBuyButton(Goods good)
        {
            _onBuy(good);
        }

        private void CreateIap(Goods good)
        {
            var cell = _container.InstantiatePrefab(_iapPrefab.gameObject, _iapContainer).GetComponent<UIRegularIAPCell>();

            cell.ID = good.Uid;
            _iaps.Add(cell);
        }

        private void InitIap(UIRegularIAPCell cell, IAPItem item, Goods good)
        {
            // Shows the price with the localized dollar symbol and passes the good so the cell can
            // report it back on purchase.
            cell.Set(item.Price, _localization.GetAllWords("$dollarSymbol"), good);
            cell.Listen(OnBuyButton, good);
        }

        private void CreateVideoCell(int reward)
        {
            var videoGo = _container.InstantiatePrefab(_videoPrefab.gameObject, _iapContainer)
                .GetComponent<UIVideoCell>();

            VideoCell = videoGo;
            VideoCell.Listen(OnVideoClick, reward);
        }

        private void OnVideoClick()
        {
            _onVideo();
        }

        /// <summary>
        /// Unity message. Pausing is forwarded as is.
        /// </summary>
        private void OnApplicationPause(bool pauseStatus)
        {
            _onPause?.Invoke(pauseStatus);
        }

        private void OnApplicationFocus(bool hasFocus)
        {
            // Losing focus is reported as a pause (true), and regaining focus as resume (false).
            _onPause?.Invoke(!hasFocus);
        }

        /// <summary>
        /// The goods of this type give the video cell its reward; popups of the panel go under the parent given.
        /// </summary>
        private IAPsType _type = IAPsType.RewardVideo;

        public void SetType(IAPsType type) => _type = type;

        public Transform PopupManagerParent { get; private set; }

        public void SetPopupManagerParent(Transform parent) => PopupManagerParent = parent;

        /// <summary>
        /// The video cell's timer: the restore bonus is back (the cell can be pressed), and the seconds left until free coins.
        /// </summary>
        public void SetRestoreBonus() => VideoCell.Activate(true);

        /// <summary>
        /// Negative seconds clamp to zero. For example, 75.4 shows "01:15", while 3725 shows
        /// "02:05" because the format drops hours.
        /// </summary>
        public void SetTimer(float seconds) => VideoCell.SetTime(TimeSpan.FromSeconds(Math.Max(0f, seconds)).ToString(@"mm\:ss"));

    }
}
