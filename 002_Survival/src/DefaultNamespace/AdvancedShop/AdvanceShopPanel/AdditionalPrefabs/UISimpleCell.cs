using Survival.Controllers;
using Survival.Views.HintStatus;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs
{
    /// <summary>
    /// Shows one item's icon and quantity and keeps the item uid for hints.
    /// </summary>
    public class UISimpleCell : MonoBehaviour
    {
        [SerializeField] private Image _icon;
        [SerializeField] private Text _quantity;
        [SerializeField] private HintStatusComponent _hint;
        [SerializeField] private Text _level;

        [HideInInspector] public string ItemUid;

        /// <summary>
        /// This form always shows the quantity, even when it is 1.
        /// </summary>
        public void Set(ItemForAdd item)
        {
            _icon.sprite = item.Item.SmallIcon;
            _quantity.text = item.Capacity.ToString();
            _quantity.gameObject.SetActive(true);
            SetHint(item.Item.Uid);
        }

        /// <summary>
        /// The item with its level, the level shown or not.
        /// </summary>
        public void Set(ItemForAdd item, int level, bool showLevel)
        {
            Set(item);
            _level.text = level.ToString();
            ShowLevel(showLevel);
        }

        public void ShowLevel(bool show)
        {
            _level.gameObject.SetActive(show);
        }

        public void Set(Item item, int quantity)
        {
            _icon.sprite = item.SmallIcon;
            _quantity.text = quantity.ToString();
            // Here a quantity of 1 or less is hidden.
            _quantity.gameObject.SetActive(quantity > 1);
            SetHint(item.Uid);
        }

        /// <summary>
        /// Hides or shows icon and quantity together, overriding the quantity rule from Set.
        /// </summary>
        public void Enable(bool isEnable)
        {
            _icon.enabled = isEnable;
            _quantity.gameObject.SetActive(isEnable);
        }

        private void SetHint(string uid)
        {
            ItemUid = uid;
        }

        /// <summary>
        /// How a cell shows its item: as the thing, or through the recipe cell it is.
        /// </summary>
        public class Filler
        {
            public readonly RecipesCell Recipe;

            public Filler()
            {
            }

            public Filler(RecipesCell recipe)
            {
                Recipe = recipe;
            }
        }

        public void SetWith(Filler filler, ItemForAdd item)
        {
            if (filler.Recipe != null)
                filler.Recipe.SetRecipe(item);
            else
                Set(item);
        }

        /// <summary>
        /// Shows an item of a cell's list (its icon and quantity).
        /// </summary>
        public void SetAdditionalItem(ItemForAdd item) => Set(item);

        /// <summary>
        /// The collector's cells: emptied, or showing a consumable of the station's output.
        /// </summary>
        public void CleanItem() => Enable(false);

        public void PutItem(int index, Consumable item, bool show)
        {
            Set(item.Item, item.Quantity);
            Enable(show);
        }
    }
}
