using UnityEngine.UI;

namespace Survival.Views.UIView
{
    public partial class UIAlertPopup
    {
        public Button CenterButton;

        public Button CloseBtn;

        public Image Icon;

        public Text HeaderText => _header;

        public Text DescriptionText => _description;

        public Text Header => _header;

        public Text Text => _description;

        /// <summary>
        /// The image behind the popup's body.
        /// </summary>
        public Image Background;

        /// <summary>
        /// The popup's body, whose background SetBackground sets.
        /// </summary>
        protected UIAlertPopup _content => this;

        /// <summary>
        /// Shows the sprite of that name behind the body, or the fallback's when it has none.
        /// </summary>
        public void SetBackground(string name, string fallback)
        {
            Background.sprite = Acme.Extensions.ObjectExtensions.LoadSprite(string.IsNullOrEmpty(name) ? fallback : name);
        }
    }
}
