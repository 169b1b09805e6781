using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets.UI.Button
{
    /// <summary>
    /// A result slot of an upgradable station's panel.
    /// </summary>
    public class UIUpgradableResultSlot : MonoBehaviour
    {
        [SerializeField] private Image _icon;
        [SerializeField] private Text _count;

        /// <summary>
        /// Shows the item's icon (from CraftedItems) and the quantity.
        /// </summary>
        public void Set(string icon, int quantity)
        {
            _icon.sprite = Resources.Load<Sprite>($"CraftedItems/{icon}");
            _count.text = quantity.ToString();
        }

        /// <summary>
        /// Shows the item's icon alone, without a quantity.
        /// </summary>
        public void Set(string icon)
        {
            _icon.sprite = Resources.Load<Sprite>($"CraftedItems/{icon}");
        }

        /// <summary>
        /// Shows or hides the item in the slot.
        /// </summary>
        public void EnableResult(bool isEnable)
        {
            _icon.gameObject.SetActive(isEnable);
        }
    }
}
