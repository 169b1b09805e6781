/*
 * Alert popup that loads an item icon by name as a sprite and hands the background name with
 * "GrayCircle" to the inherited content.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIView
{
    public class UIItemFindOnMapPopup : UIAlertPopup
    {
        [SerializeField] private Image _icon;
        [SerializeField] private Image _background;

        public void SetIcon(string icon, string background)
        {
            _icon.sprite = Acme.Extensions.ObjectExtensions.LoadSprite(icon);
            _content.SetBackground(background, "GrayCircle");
        }
    }
}
