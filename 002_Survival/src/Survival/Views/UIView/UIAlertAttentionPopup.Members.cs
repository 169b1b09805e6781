/*
 * Exposes the popup's centre button and its header and description texts.
 */
using UnityEngine.UI;

namespace Survival.Views.UIView
{
    public partial class UIAlertAttentionPopup
    {
        public Button CenterButton;

        public Text HeaderText => _header;

        public Text DescriptionText => _description;
    }
}
