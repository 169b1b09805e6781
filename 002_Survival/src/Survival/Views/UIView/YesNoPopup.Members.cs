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

        /// <summary>
        /// Yes and no; the player's dublons aren't known here, so the rewordings for having enough or not
        /// are left to the caller.
        /// </summary>
        public void Initialize(System.Action onYes, System.Action onEnough, System.Action onNotEnough, System.Action onNo) => Listen(onYes, onNo);

        /// <summary>
        /// The text of the key with the value in it, and the text of a second key under it.
        /// </summary>
        public void SetText(string key, string value, string secondKey = null)
        {
            var localization = Acme.Localization.Controllers.LocalizationManager.Instance;
            var text = string.Format(localization?.GetText(key) ?? key, value);
            Refresh(secondKey == null ? text : text + "\n" + (localization?.GetText(secondKey) ?? secondKey), Header ? Header.text : null);
        }
    }
}
