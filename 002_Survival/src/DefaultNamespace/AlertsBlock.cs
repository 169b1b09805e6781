/*
 * Shows one alert line in one of two layouts. Set shows the block with an icon when a sprite is
 * given and the text-only block when the sprite is null, and each branch leaves exactly one layout
 * active. Hide and Show toggle the whole object, whichever layout is active.
 */
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace
{
    public class AlertsBlock : MonoBehaviour
    {
        public AlertTypes Type;
        [SerializeField, Header("With Icon")] private GameObject _blockWithIcon;
        [SerializeField] private Text _textsWithIcon;
        [SerializeField] private Image _icon;
        [SerializeField] private UIButtonForMainScreenPanel _button;
        [SerializeField, Header("Without Icon")] private GameObject _blockWithoutIcon;
        [SerializeField] private Text _textsWithoutIcon;
        /// <summary>
        /// The text goes only to the active layout's label, so the hidden layout keeps its old
        /// text.
        /// </summary>
        public void Set(string txt, Sprite icon)
        {
            if (icon == null)
                SetWithoutIcon(txt);
            else
                SetWithIcon(txt, icon);
        }
        private void SetWithIcon(string txt, Sprite icon)
        {
            _blockWithIcon.SetActive(true);
            _blockWithoutIcon.SetActive(false);
            _textsWithIcon.text = txt;
            _icon.sprite = icon;
        }
        private void SetWithoutIcon(string txt)
        {
            _blockWithIcon.SetActive(false);
            _blockWithoutIcon.SetActive(true);
            _textsWithoutIcon.text = txt;
        }

        public void Listen(System.Action onClick) =>
            _button.AddClick(onClick);

        public void Hide() =>
            gameObject.SetActive(false);

        public void Show() =>
            gameObject.SetActive(true);
    }
}
