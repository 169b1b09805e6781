using Things.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets
{
    /// <summary>
    /// A result slot of the bonfire.
    /// </summary>
    public class UIBonfireResultSlot : MonoBehaviour
    {
        [SerializeField] private Image _icon;
        [SerializeField] private Text _count;

        /// <summary>
        /// Shows the first ingredient's icon and amount; none leaves the slot empty.
        /// </summary>
        public void SetItem(Ingredient[] items)
        {
            var ingredient = items != null && items.Length > 0 ? items[0] : null;
            var icon = ingredient == null ? null : Items.Instance.GetOrNull(ingredient.Thing)?.Icon;
            _icon.sprite = icon == null ? null : Resources.Load<Sprite>($"CraftedItems/{icon}");
            _count.text = ingredient == null ? "" : ingredient.Amount.ToString();
        }
    }
}
