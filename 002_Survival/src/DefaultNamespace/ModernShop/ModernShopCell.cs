using System;
using DefaultNamespace.ModernShop;

namespace DefaultNamespace.ModernShop
{
    /// <summary>
    /// A single shop slot: its cell layout, the item uid, the row it sits in, and its ribbon.
    /// </summary>
    [Serializable]
    public class ModernShopCell
    {
        public TypeModernShopCell Type;
        public string Uid;
        public int Line;
        public TypeRibbon Ribbon;
    }
}
