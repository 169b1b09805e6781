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
    /// <summary>
    /// Shop panel that lists paid currency packs plus one watch-an-ad cell, and forwards clicks and
    /// app pause state to whoever called Listen.
    /// </summary>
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

            // Unlisten also pauses the video cell with false, so VideoCell must already exist from
            // SetRecipes or this throws.
            VideoCell.Pause(false);
        }

        /// <summary>
        /// Only goods with at least one infinite content item get a paid cell. The ad cell comes
        /// from the first good holding a VideoDublons item, and First throws if there is none.
        /// </summary>
        public void SetRecipes(List<Goods> goodList, List<IAPItem> iapItemList)
        {
            var goods = goodList
                .Where(item => item.Content.Any(e => e.Item.Infinity))
                .ToList();

            goods.ForEach(CreateIap);

            CreateVideoCell(goodList.First(
                good => good.Content.Any(item =>
                    item.Item.CachedItem.Operation == ItemOperations.VideoDublons)).GetReward(1));

            // Cells are paired with items and goods by ID after creation. A cell whose ID has no
            // match passes null into InitIap.
            foreach (var cell in _iaps)
                InitIap(cell, iapItemList.Find(item => item.Id == cell.ID), goodList.Find(item => item.Id == cell.ID));
        }

        private void OnBuyButton(Goods good)
        {
            // This throws if a click arrives before Listen or after Unlisten, since the callback
            // is then null.
            _onBuy(good);
        }

        private void CreateIap(Goods good)
        {
            var cell = _container.InstantiatePrefab(_iapPrefab.gameObject, _iapContainer).GetComponent<UIRegularIAPCell>();

            _iaps.Add(cell);
        }

        private void InitIap(UIRegularIAPCell cell, IAPItem item, Goods good)
        {
            cell.Set(item.Cost, _localization.GetAllWords("$dollarSymbol"), good);
            cell.Listen(OnBuyButton);
        }

        private void CreateVideoCell(int reward)
        {
            var videoGo = _container.InstantiatePrefab(_videoPrefab.gameObject, _iapContainer)
                .GetComponent<UIVideoCell>();

            VideoCell = videoGo;
            VideoCell.Listen(OnVideoClick);
            VideoCell.Set(reward);
        }

        private void OnVideoClick()
        {
            _onVideo();
        }

        /// <summary>
        /// Losing focus is reported the same way as a pause, so either event pauses and regaining
        /// focus resumes.
        /// </summary>
        private void OnApplicationPause(bool pauseStatus)
        {
            _onPause?.Invoke(pauseStatus);
        }

        private void OnApplicationFocus(bool hasFocus)
        {
            _onPause?.Invoke(!hasFocus);
        }

    }
}
