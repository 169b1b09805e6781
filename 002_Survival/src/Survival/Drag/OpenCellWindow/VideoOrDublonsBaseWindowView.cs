/*
 * Drives an upgrade popup that holds several option blocks, one for each VideoOrDublonsTypeWindow.
 * Listen wires the same buy and video callbacks into every block, so the block chosen by SetBlock
 * does not change which actions run. Set and EnableVideoButton act only on the block chosen by
 * SetBlock and do nothing before it has been called.
 */
using System;
using System.Linq;
using Acme.Localization.Controllers;
using Survival.Utils;
using Survival.Views;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Drag.OpenCellWindow
{
    public class VideoOrDublonsBaseWindowView : SlidingWindowPrefab
    {
        [SerializeField] private UISimpleButton _closeButton;
        [SerializeField] private System.Collections.Generic.List<VideoOrDublonsExtendedBlockView> _blocks;

        private VideoOrDublonsExtendedBlockView _currentBlock;
        [Inject] private LocalizationManager _localization;

        public void Listen(Action buy, Action video, Action close)
        {
            foreach (VideoOrDublonsExtendedBlockView block in _blocks)
            {
                block.Listen(buy, video);
            }

            _closeButton.Listen(close);
        }

        public override void Unlisten()
        {
            _closeButton.Unlisten();
            foreach (VideoOrDublonsExtendedBlockView block in _blocks)
            {
                block.Unlisten();
            }
        }

        public void SetBlock(VideoOrDublonsTypeWindow type)
        {
            _blocks.ForEach(x => x.gameObject.SetActive(false));
            // First throws when no block has this type, and at that point every block has already
            // been hidden.
            _currentBlock = _blocks.First(x => x.TypeWindow == type);
            _currentBlock.gameObject.SetActive(true);
        }

        public void Set(int cost, int countVideo, int maxVideo)
        {
            if (_currentBlock == null)
                return;

            _currentBlock.SetCost(cost);
            // Label text is taken in the player's language, followed by "count/max".
            _currentBlock.SetVideoWatch($"{_localization.ReturnText("watch_video", _localization.Language)} {countVideo}/{maxVideo}");
        }

        /// <summary>
        /// The flag is passed straight through: true makes the current block's video button
        /// interactable, and false makes it non-interactable.
        /// </summary>
        public void EnableVideoButton(bool isEnable)
        {
            if (_currentBlock == null)
                return;

            _currentBlock.DisableVideoButton(isEnable);
        }

        /// <summary>
        /// The popup's buttons (the shown block's), its shop buttons, main interface and animator.
        /// </summary>
        public UISimpleButton CloseButton => _closeButton;

        /// <summary>
        /// Before SetBlock this falls back to the first block, so ButtonVideo, ButtonBuy and
        /// OnHidePopup still have a target.
        /// </summary>
        private VideoOrDublonsExtendedBlockView Block => _currentBlock ?? _blocks.FirstOrDefault();

        public UISimpleButton ButtonVideo => Block.VideoButton;

        public VideoOrDublonsExtendedBlockView ButtonBuy => Block;

        public DefaultNamespace.ShopButtonsController ShopButtonsController;
        public GameObject ShowMainUI;
        public Animator Animator;

        /// <summary>
        /// Only the shown block stays.
        /// </summary>
        public void OnHidePopup() => _blocks.ForEach(x => x.gameObject.SetActive(x == Block));
    }
}
