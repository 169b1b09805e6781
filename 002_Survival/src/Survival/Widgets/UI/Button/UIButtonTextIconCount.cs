/*
 * Fills a button with a label, an icon and a count, and loads a Triangle sprite from Resources
 * whenever no icon is given. The Count setter stores its value so that CountMax can show
 * "value/max". The SetData overloads write the count text but do not store it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets.UI.Button
{
    public class UIButtonTextIconCount : UISimpleButton
    {
        [SerializeField]
        private Text _text;
        [SerializeField]
        private Image _icon;
        [SerializeField]
        private Text _count;

        public void SetData(string text, Sprite icon, int count)
        {
            _text.text = text;
            // The fallback sprite is loaded from Resources on every call that has no icon.
            _icon.sprite = icon ? icon : UnityEngine.Resources.Load<Sprite>("Components/Sprites/Triangle");
            _count.text = count.ToString();
        }

        public void SetData(Sprite icon, int count)
        {
            _icon.sprite = icon ? icon : UnityEngine.Resources.Load<Sprite>("Components/Sprites/Triangle");
            _count.text = count.ToString();
        }

        /// <summary>
        /// Only the Count setter sets this value, so after SetData with a count of 4, setting
        /// CountMax to 5 shows "0/5" unless Count was set first.
        /// </summary>
        private int _value;

        /// <summary>
        /// The localization key of the label.
        /// </summary>
        public string LocalKey { set => SetText(value); }

        public int Count
        {
            set
            {
                _value = value;
                _count.text = value.ToString();
            }
        }

        /// <summary>
        /// Shows the count out of this most ("3/5").
        /// </summary>
        public string CountMax { set => _count.text = $"{_value}/{value}"; }

        /// <summary>
        /// Shrinks the label's font until its text fits the label's width.
        /// </summary>
        public void OptimizeText()
        {
            var width = _text.rectTransform.sizeDelta.x;
            // With a width of 100 and a preferred width of 120 at size 14, the font drops one
            // point at a time until the text fits or the size reaches 1.
            while (_text.preferredWidth > width && _text.fontSize > 1)
                _text.fontSize--;
        }
    }
}
