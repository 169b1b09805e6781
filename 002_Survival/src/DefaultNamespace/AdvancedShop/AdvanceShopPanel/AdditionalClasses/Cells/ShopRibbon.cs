using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells
{
    /// <summary>
    /// A cell's ribbon; one drawn for the other side is mirrored.
    /// </summary>
    public class ShopRibbon : MonoBehaviour
    {
        public bool NeedRotation;
    }
}
