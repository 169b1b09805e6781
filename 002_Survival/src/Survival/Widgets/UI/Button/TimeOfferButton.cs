using Acme.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets.UI.Button
{
    /// <summary>
    /// Timed offer button showing an icon and the remaining time.
    /// </summary>
    public class TimeOfferButton : UISimpleButton
    {
        [SerializeField] private Image _icon;
        [SerializeField] private Text _timer;

        public string Uid => _uid;

        public void SetIcon(string icon)
        {
            _icon.sprite = Resources.Load<Sprite>($"CraftedItems/{icon}");
        }

        public void SetTime(long time)
        {
            // time.Time() comes from Acme.Utils and does the formatting.
            _timer.text = time.Time();
        }
    }
}
