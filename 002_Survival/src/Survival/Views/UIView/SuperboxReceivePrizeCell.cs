/*
 * Prize cell that shows an item's sprite and amount and keeps both values so callers can read back
 * what Set gave it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIView
{
    public class SuperboxReceivePrizeCell : MonoBehaviour
    {
        [SerializeField]
        private Image _iconImage;
        [SerializeField]
        private Text _amountText;

        private string _icon;
        private int _amount;

        public void Set(string icon, int amount)
        {
            _icon = icon;
            _amount = amount;
            // The sprite is looked up by name under CraftedItems in Resources; a name with no
            // matching sprite leaves the image without one.
            _iconImage.sprite = Resources.Load<Sprite>($"CraftedItems/{icon}");
            _amountText.text = amount.ToString();
        }

        /// <summary>
        /// Before Set runs, this returns null and GetAmount returns 0.
        /// </summary>
        public string GetIcon()
        {
            return _icon;
        }

        public int GetAmount()
        {
            return _amount;
        }
    }
}
