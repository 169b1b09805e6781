/*
 * A clickable block for one key offer that shows the paid key count, the total with any bonus, and
 * a price string.
 */
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.AdvancedShop.Offers.Keys.Window
{
    public class KeysOfferWindowBlock : UISimpleButton
    {
        [SerializeField] private Text _quantityKeys;
        [SerializeField] private Text _quantityText;
        [SerializeField] private Text _quantityBonusKeys;
        [SerializeField] private Text _costText;
        [SerializeField] private Image _icon;

        public void Set(int keysQuantity, string keysText, string freeText, string icon)
        {
            // freeText must be an integer string or int.Parse throws. For example, keysQuantity
            // 350 with freeText "50" shows 300 as the paid count and "350(+50)" as the total,
            // while a free count of 0 or below shows just "350".
            var free = int.Parse(freeText);
            _quantityKeys.text = (keysQuantity - free).ToString();
            _quantityText.text = _quantityKeys.text;
            var bonus = free.ToString();
            
            _quantityBonusKeys.text = int.Parse(bonus) <= 0 ? $"{keysQuantity}" : $"{keysQuantity}(+{bonus})";
        }

        public void SetPrice(string price)
        {
            _costText.text = $"{price}";
        }
    }
}
