using System;
using Acme.Gui.Abstractions;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIView
{
    /// <summary>
    /// Chest offer opened by watching a video. Several buttons close it.
    /// </summary>
    public class UIDublonChestOpenView : AbstractWindowPrefab
    {
        [SerializeField]
        private UISimpleButton[] _close;
        [SerializeField]
        private UISimpleButton _video;
        [SerializeField]
        private Text _text;

        public void Listen(Action onClose, Action onVideo)
        {
        }

        /// <summary>
        /// The text is shown as given, with no formatting applied here.
        /// </summary>
        public void SetText(string text)
        {
        }

        public override void Unlisten()
        {
        }

        /// <summary>
        /// The first close button is the blocker behind the window, the last the back button; the slider
        /// picks the amount the video gives.
        /// </summary>
        [SerializeField] private Slider _slider;

        public UISimpleButton Blocker => _close[0];
        public UISimpleButton BackButton => _close[_close.Length - 1];
        public UISimpleButton AdvertisementButton => _video;
        public UIDublonChestOpenView Slider => this;
        public int Value => (int)_slider.value;

        /// <summary>
        /// The slider starts at its most, its amount written (digits, the same in every language).
        /// </summary>
        public void SetSlider(SystemLanguage language)
        {
            _slider.value = _slider.maxValue;
            _text.text = Value.ToString();
        }
    }
}
