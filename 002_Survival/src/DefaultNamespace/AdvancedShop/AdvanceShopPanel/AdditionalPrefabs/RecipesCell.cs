using Survival.Controllers;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs
{
    /// <summary>
    /// A cell that shows an item as its recipe: the item with the recipe's mark.
    /// </summary>
    public class RecipesCell : UISimpleCell
    {
        [SerializeField] private GameObject _recipeMark;

        public void SetRecipe(ItemForAdd item)
        {
            Set(item);
            _recipeMark.SetActive(true);
        }
    }
}
