using System.Collections.Generic;

namespace DefaultNamespace.ModernShop
{
    /// <summary>
    /// The modern shop's rubrics, each with its uid; the shop lists them as it listens.
    /// </summary>
    public static class ModernDataBase
    {
        public static readonly Table ModernShopRubric = new Table();

        public class Table
        {
            public readonly List<ModernShopManager.TypeModernShopRubric> Siblings = new List<ModernShopManager.TypeModernShopRubric>();
        }
    }
}
