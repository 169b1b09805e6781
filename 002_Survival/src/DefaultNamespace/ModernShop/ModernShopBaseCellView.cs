using UnityEngine;

namespace DefaultNamespace.ModernShop
{
    public class ModernShopBaseCellView : MonoBehaviour
    {
    }
}
