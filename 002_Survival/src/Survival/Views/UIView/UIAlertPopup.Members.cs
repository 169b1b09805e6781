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
    }
}
