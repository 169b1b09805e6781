/*
 * Shows one purchase option: it forwards buy and video callbacks to its two buttons and writes the
 * cost and the video-watch label into its text fields. TypeWindow is the key the popup matches
 * when it chooses which block to show.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Drag.OpenCellWindow
{
    public class VideoOrDublonsExtendedBlockView : MonoBehaviour
    {
        [SerializeField] private UISimpleButton _buyButton;
        [SerializeField] private UISimpleButton _videoButton;
        [SerializeField] private Text _costText;
        [SerializeField] private Text _videoWatchText;
        public VideoOrDublonsTypeWindow TypeWindow;

        public void Listen(Action buy, Action video)
        {
            _buyButton.Listen(buy);
            _videoButton.Listen(video);
        }

        public void Unlisten()
        {
            _buyButton.Unlisten();
            _videoButton.Unlisten();
        }

        public void SetCost(int cost)
        {
            _costText.text = cost.ToString();
        }

        public void SetVideoWatch(string txt)
        {
            _videoWatchText.text = txt;
        }

        public void DisableVideoButton(bool isEnable)
        {
            // Needs a Button component on the video button's object; true makes that button
            // clickable.
            _videoButton.GetComponent<Button>().interactable = isEnable;
        }

        public UISimpleButton VideoButton => _videoButton;

        /// <summary>
        /// Wires only the buy button and leaves the video button as it was.
        /// </summary>
        public void Listen(Action buy) => _buyButton.Listen(buy);

        /// <summary>
        /// The price shown on the buy button.
        /// </summary>
        public int Price
        {
            set => SetCost(value);
        }
    }
}
