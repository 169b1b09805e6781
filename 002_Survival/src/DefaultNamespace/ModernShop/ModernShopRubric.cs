/*
 * Serializable shop rubric: its uid, type and icon, plus the list of banner kinds and the list of
 * cells it holds.
 */
using System;
using System.Collections.Generic;
using DefaultNamespace.ModernShop.Banners;
using DefaultNamespace.ModernShop;

namespace DefaultNamespace.ModernShop
{
    [Serializable]
    public class ModernShopRubric
    {
        public string Uid;
        public TypeModernShopRubric Type;
        public string Icon;
        public List<ModernShopBannerType> Banners;
        public List<ModernShopCell> Cells;
    }
}
