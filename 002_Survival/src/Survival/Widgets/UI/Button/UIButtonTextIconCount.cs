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

        /// <summary>
        /// A missing icon falls back to the Triangle sprite from Resources, loaded again on every
        /// call.
        /// </summary>
        public void SetData(string text, Sprite icon, int count)
        {
            _text.text = text;
            _icon.sprite = icon ? icon : UnityEngine.Resources.Load<Sprite>("Components/Sprites/Triangle");
            _count.text = count.ToString();
        }

        /// <summary>
        /// Leaves the label text unchanged.
        /// </summary>
        public void SetData(Sprite icon, int count)
        {
            _icon.sprite = icon ? icon : UnityEngine.Resources.Load<Sprite>("Components/Sprites/Triangle");
            _count.text = count.ToString();
        }
    }
}
