/*
 * Only a Text requirement, so Unity adds a Text when this component is added.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses
{
    [RequireComponent(typeof(Text))]
    public class AdvancedShopRubricNameAboveCells : MonoBehaviour
    {
        public void Set(string name)
        {
            
        }
    }
}
