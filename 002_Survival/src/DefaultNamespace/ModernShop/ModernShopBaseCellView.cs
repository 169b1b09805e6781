using UnityEngine;

namespace DefaultNamespace.ModernShop
{
    /// <summary>
    /// A cell of the modern shop; each kind of cell shows its own data.
    /// </summary>
    public abstract class ModernShopBaseCellView : MonoBehaviour
    {
        protected abstract void Set(Data data);

        /// <summary>
        /// What a shop cell is filled from.
        /// </summary>
        public class Data
        {
        }

        public RectTransform RectTransform => transform as RectTransform;
    }
}
