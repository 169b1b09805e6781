using System;
using Survival.Data;

namespace Survival.SpecialOfferModul
{
    /// <summary>
    /// A promo pack; Init keeps the table of them.
    /// </summary>
    [Serializable]
    public class PromoPack
    {
        public string Iap;

        public static Table<PromoPack> All { get; private set; }

        public static void Init(Table<PromoPack> packs) => All = packs;
    }
}
