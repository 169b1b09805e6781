using UnityEngine.UI;

namespace Survival.Views.UIView
{
    public partial class YesNoPopup
    {
        public Button BtnYes;

        public Button BtnNo;

        public Text TextYes;

        public Text TextNo;

        public Image ItemIconYes;

        public Text Header => _header;

        public Text Text => _description;
    }
}
