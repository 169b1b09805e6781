/*
 * Serializable pair linking a ribbon type to the prefab used for it, editable in the Unity
 * inspector.
 */
using System;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs
{
    [Serializable]
    public class RibbonsViewType
    {
        public AdvancedShopRibbonType Type;
        public GameObject Prefab;
    }
}
